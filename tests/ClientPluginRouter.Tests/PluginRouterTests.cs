/*
 * Builds a MEF composition over a temporary folder that holds copies of the router and plug-in
 * assemblies, then checks what the three routers import. Compose copies the assemblies and
 * catalogs them. It also catalogs the executables in that folder's parent and in every folder
 * below the parent. It fills a ToolHost, then deletes the temporary tree. The first test reads the
 * routers from that host, while the second test checks RelativeDirectory's climb on its own.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using ClientPluginRouter;
using ClientPluginShared;
using Xunit;

public class PluginRouterTests
{
    /// <summary>
    /// Receives the three routers through their named export contracts when Compose calls
    /// ComposeParts on it.
    /// </summary>
    public class ToolHost
    {
        [Import("MeetingPluginRouter")]
        public MeetingPluginManager MeetingPluginRouter { get; set; }

        [Import("StatisticPluginRouter")]
        public StatisticPluginManager StatisticPluginRouter { get; set; }

        [Import("DelegateListPluginRouter")]
        public DelegateListPluginManager DelegateListPluginRouter { get; set; }
    }

    /// <summary>
    /// The tools' catalog: the program folder's assemblies, then the programs in every folder below the one above it.
    /// The program folder holds the routers and the built plug-ins (under Mono the framework's assemblies, whose
    /// members name WPF types, cannot even be looked at).
    /// </summary>
    private static ToolHost Compose()
    {
        // The random folder name keeps runs apart; Compose deletes this folder's parent, the
        // random folder, not Tool itself.
        var dllLocation = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Tool");
        Directory.CreateDirectory(dllLocation);
        foreach (var name in new[] { "ClientPluginRouter", "XMLMeetingPlugin", "ReadableXMLMeetingPlugin", "XMLDelegateListPlugin", "XmlStatisticPlugin" })
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".dll"), Path.Combine(dllLocation, name + ".dll"));
        var catalog = new AggregateCatalog(new SafeDirectoryCatalog(dllLocation));
        var startDir = new RelativeDirectory(dllLocation);
        // Up moves to the random folder, so the exe scan below covers it and every folder beneath
        // it, Tool included.
        startDir.Up();
        foreach (var dir in new[] { startDir.DirInfo.FullName }.Concat(Directory.GetDirectories(startDir.DirInfo.FullName, "*", SearchOption.AllDirectories)))
            catalog.Catalogs.Add(new SafeDirectoryCatalog(dir, "*.exe"));
        var host = new ToolHost();
        new CompositionContainer(catalog).ComposeParts(host);
        Directory.Delete(startDir.DirInfo.FullName, true);
        return host;
    }

    [Fact]
    public void The_routers_host_the_built_plugins_of_the_program_folder_and_select_the_first()
    {
        var host = Compose();

        // The names are sorted because the test does not rely on the order in which the catalog
        // yields the two plug-ins; Ids and selection are then checked in the router's own order.
        var meetingPlugins = host.MeetingPluginRouter.Plugins.Select(p => p.PluginObject.GetType().Name).OrderBy(n => n).ToList();
        Assert.Equal(new[] { "ReadableXMLMeetingWorkerPlugin", "XMLMeetingWorkerPlugin" }, meetingPlugins);
        Assert.Equal(new[] { 0, 1 }, host.MeetingPluginRouter.Plugins.Select(p => p.Id));
        Assert.True(host.MeetingPluginRouter.Plugins[0].IsSelected);
        Assert.Same(host.MeetingPluginRouter.Plugins[0].PluginObject, host.MeetingPluginRouter.SelectedPlugin);

        Assert.Equal("XMLDelegateListWorkerPlugin", host.DelegateListPluginRouter.SelectedPlugin.GetType().Name);
        Assert.Equal(ExportType.Xml, host.StatisticPluginRouter.GetStatisticPlugin(ExportType.Xml).Type);
        // No PDF plug-in was copied into the folder, so the lookup for that type finds nothing.
        Assert.Null(host.StatisticPluginRouter.GetStatisticPlugin(ExportType.PDF));
    }

    [Fact]
    public void Up_to_a_folder_no_ancestor_holds_reports_no_folder()
    {
        var start = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(start);
        var dir = new RelativeDirectory(start);

        // A random name matches no ancestor of the new folder, so Up leaves DirInfo null.
        dir.Up(Path.GetRandomFileName());
        Assert.Null(dir.DirInfo);
        Directory.Delete(start);
    }
}
