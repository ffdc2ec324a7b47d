using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests
{
    public class CompressorTests
    {
        // Compressor is the command-line tool's class (internal), so the tests run it through Main.
        static int Run(params string[] args)
        {
            Type compressor = typeof(melretix.Reports.Report).Assembly.GetType("Compressor.Compressor");
            return (int)compressor.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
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
            new Random(1).NextBytes(data);
            File.WriteAllBytes(Path.Combine(source, "sub", "b.bin"), data);
            string zip = Path.Combine(folder, "out.zip");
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

        [Fact]
        public void WrongArgumentsAndFailuresGiveTheirExitCodes()
        {
            Assert.Equal(-1, Run());
            Assert.Equal(-1, Run("/c", "x.zip"));
            Assert.Equal(-2, Run("/x", "a", "b"));
            Assert.Equal(-3, Run("/d", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip"), Path.GetTempPath()));
        }
    }
}
