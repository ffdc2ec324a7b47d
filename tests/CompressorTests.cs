/*
 * Runs Compressor.exe under mono as a separate process and checks what it leaves on disk: /c zips
 * a folder into an archive and /d extracts an archive into a folder. Run quotes each argument,
 * waits up to a minute and turns the exit code back into a signed byte. The tests cover a full
 * round trip with a subfolder and an empty folder, zipping the folder the tool runs in, and the
 * exit codes for bad arguments and a failed extract.
 */
using System;
using System.IO;
using System.Diagnostics;
using Xunit;

namespace Tests
{
    public class CompressorTests
    {
        // Starts Compressor.exe under Mono as a user does; the exit code comes back as one byte (-2 as 254).
        static int Run(params string[] args)
        {
            // Each argument is quoted so paths with spaces stay whole; the tool is found relative
            // to the test's base folder.
            var start = new ProcessStartInfo("mono", "Compressor.exe " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
                { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false };
            using (Process process = Process.Start(start))
            {
                // A hung process is killed before the test fails, so it does not outlive the run.
                if (!process.WaitForExit(60000)) { process.Kill(); Assert.Fail("Compressor.exe did not end"); }
                // The cast keeps the low byte as signed: 255 gives -1, 254 gives -2 and 253 gives
                // -3.
                return (sbyte)process.ExitCode;
            }
        }

        [Fact]
        public void CompressedFolderUnzipsToTheSameFiles()
        {
            string folder = Path.Combine(Path.GetTempPath(), "zip-" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(folder, "in");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            Directory.CreateDirectory(Path.Combine(source, "empty"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "alpha");
            byte[] data = new byte[10000];
            // The fixed seed gives the same 10000 bytes every run.
            new Random(1).NextBytes(data);
            File.WriteAllBytes(Path.Combine(source, "sub", "b.bin"), data);
            string zip = Path.Combine(folder, "out.zip");
            // A non-archive file already sits at the target path; the later open of the archive
            // shows /c replaced it.
            File.WriteAllText(zip, "old");

            Assert.Equal(0, Run("/c", zip, source));
            Assert.Equal(0, Run("/d", zip, Path.Combine(folder, "back")));

            Assert.Equal("alpha", File.ReadAllText(Path.Combine(folder, "back", "a.txt")));
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(folder, "back", "sub", "b.bin")));
            // the empty folder is kept as an entry; extracting leaves empty folders out
            using (var archive = new ICSharpCode.SharpZipLib.Zip.ZipFile(zip))
                Assert.Equal(new[] { "a.txt", "empty/", "sub/b.bin" },
                    System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>(archive), e => e.Name), n => n)));
        }

        // Zipping the folder the tool is started in: the archive being built is not one of its files.
        [Fact]
        public void WorkingFolderCompressesToItsOwnFiles()
        {
            string folder = Path.Combine(Path.GetTempPath(), "zip-" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(folder, "in");
            Directory.CreateDirectory(source);
            File.WriteAllText(Path.Combine(source, "a.txt"), "alpha");
            string zip = Path.Combine(folder, "out.zip");
            // The tool is named by full path because the working folder is the source folder
            // itself.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Compressor.exe") + "\" /c \"" + zip + "\" \"" + source + "\"")
                { WorkingDirectory = source, UseShellExecute = false };
            using (Process process = Process.Start(start))
            {
                if (!process.WaitForExit(60000)) { process.Kill(); Assert.Fail("Compressor.exe did not end"); }
                // Success is checked on the raw exit code, since 0 needs no cast.
                Assert.Equal(0, process.ExitCode);
            }

            using (var archive = new ICSharpCode.SharpZipLib.Zip.ZipFile(zip))
                Assert.Equal(new[] { "a.txt" },
                    System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>(archive), e => e.Name)));
            // The source folder holds only a.txt afterwards, so the tool left no file of its own
            // behind there.
            Assert.Equal(new[] { Path.Combine(source, "a.txt") }, Directory.GetFiles(source));
        }

        [Fact]
        public void WrongArgumentsAndFailuresGiveTheirExitCodes()
        {
            // No arguments or a missing folder give -1, an unknown switch /x gives -2, and
            // extracting an archive that does not exist gives -3.
            Assert.Equal(-1, Run());
            Assert.Equal(-1, Run("/c", "x.zip"));
            Assert.Equal(-2, Run("/x", "a", "b"));
            Assert.Equal(-3, Run("/d", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip"), Path.GetTempPath()));
        }
    }
}
