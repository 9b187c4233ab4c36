using SolnoRia;
using System.Collections.Generic;

namespace SolnoRia.Processor
{
    /// <summary>
    /// System plug-in control: SystemManager (040) and EventsFromClientRouter (020) implement it; the processor calls it on the system router.
    /// </summary>
    public interface IPluginControl
    {
        Plugin GetSelectedPlugin();
        SystemRouterPluginParameters GetSystemPluginParameters();
        List<Plugin> GetSystemPlugins();
        PluginResult LoadSystemPlugin();
        PluginResult SelectSystemPlugin(Plugin p);
        PluginResult SetSystemPluginParameters(SystemRouterPluginParameters parameters);
        PluginResult SetSystemPluginParameters(Plugin plugin, SystemRouterPluginParameters parameters);
        PluginResult UnloadSystemPlugin();
    }
}
