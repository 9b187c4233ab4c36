/*
 * Copies this test assembly into a temporary folder next to a text file named like a DLL, and
 * expects SafeDirectoryCatalog to yield just the exported class instead of failing on the file it
 * cannot load.
 */
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using ClientPluginShared;
using Xunit;

public class PluginCatalogTests
{
    [Export("ImportExportMeetingPlugin")]
    public class ExportedPlugin
    {
    }

    [Fact]
    public void The_plugin_folder_yields_the_exports_of_its_assemblies_and_skips_files_that_are_none()
    {
        var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        File.Copy(typeof(ExportedPlugin).Assembly.Location, Path.Combine(folder, "Plugin.dll"));
        File.WriteAllText(Path.Combine(folder, "Broken.dll"), "not an assembly");

        var parts = new SafeDirectoryCatalog(folder).Parts.ToList();

        // Assert.Single fails on zero parts or on more than one; the part definition's text is
        // expected to be the type's full name.
        Assert.Equal(typeof(ExportedPlugin).FullName, Assert.Single(parts).ToString());
        Directory.Delete(folder, true);
    }
}
