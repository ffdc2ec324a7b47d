/*
 * Both tests call PlugInScanner.Scan on a throwaway temp folder. One copies this test assembly
 * there and deserializes the cache the scan writes. The other pre-creates a cache file and expects
 * the scan to remove it.
 */
using System.IO;
using melretix.Application.PlugIns;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The only attributed type here; the scan test expects it listed exactly once, with this name.
    /// </summary>
    [PlugIn(Name = "scanned by the tests")]
    public class ScannedPlugIn { }

    public class PlugInScanTests
    {
        [Fact]
        public void StaticScanWritesACacheThatListsThePlugInsOfTheFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "plugin-scan-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(typeof(ScannedPlugIn).Assembly.Location, Path.Combine(folder, "Tests.dll"));
            string cache = Path.Combine(folder, "StaticPlugIns.bcf");

            // With true, the folder holding the cache path is scanned and the cache is written to
            // that path.
            PlugInScanner.Scan(true, cache, false);

            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (var stream = File.OpenRead(cache))
            {
                var plugIns = (melretix.Application.PlugIns.Collections.PlugInInfoCollection)formatter.Deserialize(stream);
                PlugInInfo found = null;
                foreach (PlugInInfo info in plugIns)
                    if (info.GetCustomAttribute(typeof(PlugInAttribute), false) != null)
                    {
                        // Fails as soon as a second entry carrying PlugInAttribute turns up.
                        Assert.Null(found);
                        found = info;
                    }
                Assert.Equal(typeof(ScannedPlugIn).FullName, found.TypeName);
                Assert.Equal("Tests", found.AssemblyName);
                Assert.Equal("scanned by the tests", ((PlugInAttribute)found.GetCustomAttribute(typeof(PlugInAttribute), false)).Name);
            }
        }

        [Fact]
        public void NoPlugInScanDeletesTheCacheAndScansNothing()
        {
            string folder = Path.Combine(Path.GetTempPath(), "plugin-scan-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string cache = Path.Combine(folder, "StaticPlugIns.bcf");
            File.WriteAllText(cache, "old");

            // With false, the stale "old" cache is expected to be deleted and nothing written in
            // its place.
            PlugInScanner.Scan(false, cache, false);

            Assert.False(File.Exists(cache));
        }
    }
}
