/*
 * Zips a directory tree or unzips an archive with SharpZipLib from the command line, returning 0
 * on success, -1 for a wrong argument count, -2 for an unknown switch and -3 when an exception is
 * thrown. For compression, CreateZip opens the output stream and sets the name transform and
 * source directory, then runs a FileSystemScanner whose add_file and add_directory callbacks write
 * entries through that shared state, so those fields must be set before Scan starts. Extraction is
 * handed entirely to FastZip.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using ICSharpCode.SharpZipLib.Core;

namespace Compressor
{
    class Compressor
    {
        /// <summary>
        /// When set, every entry's timestamp is replaced by this value; null leaves the ZipEntry
        /// default.
        /// </summary>
        DateTime? overwrite_date = null;

        /// <summary>
        /// Decides whether add_directory is subscribed, so directories without matching files still
        /// get their own entry.
        /// </summary>
        bool _create_empty_directories = true;

        /// <summary>
        /// CreateZip replaces this with a transform rooted at the source directory, making entry
        /// names relative to it.
        /// </summary>
        ZipNameTransform _name_transform = new ZipNameTransform();

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                return -1;
            }

            switch (args[0])
            {
                case "/c":                  //  Compress ToolPath\Compressor.exe /c Target.zip InputDir [FileFilter]
                    // Four arguments means a file filter was given; with three, null is passed as
                    // the filter.
                    if (args.Length == 4)
                    {
                        return Compress(args[1], args[2], args[3]);
                    }
                    if (args.Length == 3)
                    {
                        return Compress(args[1], args[2], null);
                    }
                    return -1;

                case "/d":                  //  Decompress ToolPath\Compressor.exe /d Source.zip OutputDir
                    if (args.Length == 3)
                    {
                        return Decompress(args[1], args[2]);
                    }
                    return -1;

                default:
                    return -2;
            }
        }

        public static int Compress(string destinationFile, string sourceDirectory, string fileFilter)
        {
            try
            {
                // The target is deleted again just before the move, because File.Move throws if
                // the destination already exists.
                if (File.Exists(destinationFile))
                {
                    File.Delete(destinationFile);
                }

                System.CodeDom.Compiler.TempFileCollection temp_creator = new System.CodeDom.Compiler.TempFileCollection();
                // The archive is built under a unique temporary name in the system temp directory and
                // moved into place only after CreateZip succeeds, so a failed run leaves no
                // partial target.
                string temp_zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".tmp");
                // keepFile is false, so temp_creator.Delete removes the temporary file if it still
                // exists at that path.
                temp_creator.AddFile(temp_zip, false);

                Compressor compressor = new Compressor();
                // Midnight of the previous day, whatever the hour of the run, so archives built on
                // the same day carry identical entry timestamps.
                compressor.overwrite_date = DateTime.Now.Date.AddDays(-1d);
                // Recurses into subdirectories and passes no directory filter.
                compressor.CreateZip(temp_zip, sourceDirectory, true, fileFilter, null);
                
                if (File.Exists(destinationFile))
                {
                    File.Delete(destinationFile);
                }

                File.Move(temp_zip, destinationFile);
                temp_creator.Delete();

                return 0;
            }
            catch (Exception)
            {
                return -3;
            }
        }

        public static int Decompress(string sourceFile, string destinationDirectory)
        {
            try
            {
                FastZip fastzip = new FastZip();
                fastzip.ExtractZip(sourceFile, destinationDirectory, null);
                return 0;
            }
            catch (Exception)
            {
                return -3;
            }
        }

        private void add_directory(object sender, DirectoryEventArgs e)
        {
            // Directories that contain matching files appear through their files' entry paths, so
            // only empty ones need an explicit entry; the source root itself is skipped.
            if (!e.HasMatchingFiles && _create_empty_directories)
            {
                if (e.Name != _source_directory)
                {
                    string entry_name = _name_transform.TransformDirectory(e.Name);
                    ZipEntry directory_entry = new ZipEntry(entry_name);
                    if (overwrite_date.HasValue)
                    {
                        directory_entry.DateTime = overwrite_date.Value;
                    }
                    _zip_output_stream.PutNextEntry(directory_entry);
                }
            }
        }

        private string _source_directory;

        private void add_file(object sender, ScanEventArgs e)
        {
            string entry_name = _name_transform.TransformFile(e.Name);
            ZipEntry file_entry = new ZipEntry(entry_name);
            if (overwrite_date.HasValue)
            {
                file_entry.DateTime = overwrite_date.Value;
            }
            // The entry header has to be written before its data, which add_file_data streams into
            // the entry just opened.
            _zip_output_stream.PutNextEntry(file_entry);
            add_file_data(e.Name);
        }

        private void add_file_data(string name)
        {
            // A single 4096-byte buffer is allocated on first use and reused for every file.
            if (_buffer == null)
            {
                _buffer = new byte[4096];
            }
            FileStream stream = File.OpenRead(name);
            try
            {
                int size;
                do
                {
                    // The last Read returns 0, writes nothing and ends the loop.
                    size = stream.Read(_buffer, 0, _buffer.Length);
                    _zip_output_stream.Write(_buffer, 0, size);
                }
                while (size > 0);
            }
            finally
            {
                stream.Close();
            }
        }

        private byte[] _buffer;
        private ZipOutputStream _zip_output_stream;

        public void CreateZip(string zipFileName, string sourceDirectory, bool recurse, string fileFilter, string directoryFilter)
        {
            _name_transform = new ZipNameTransform(sourceDirectory);
            _source_directory = sourceDirectory;

            // The ZipOutputStream owns the file stream, and the Close in finally finishes the
            // archive even when Scan throws.
            _zip_output_stream = new ZipOutputStream(File.Create(zipFileName));
            try
            {
                FileSystemScanner scanner = new FileSystemScanner(fileFilter, directoryFilter);
                scanner.ProcessFile += add_file;
                // Handlers must be attached before Scan, since the scanner raises its events
                // during that call.
                if (_create_empty_directories)
                {
                    scanner.ProcessDirectory += add_directory;
                }
                scanner.Scan(sourceDirectory, recurse);
            }
            finally
            {
                _zip_output_stream.Close();
            }
        }
    }
}
