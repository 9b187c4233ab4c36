/*
 * Describes a launchable application plug-in by name, description, category, order number, icon
 * and Posibilities strings, with commands to start its main application or an instance.
 */
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;

namespace ClientPluginShared
{
    public interface IClientApplicationPlugin
    {
        string ApplicationName { get; }
        string Description { get; }
        string Category { get; }
        int OrderNumber { get; }
        ImageSource ApplicationIcon { get; }
        List<string> Posibilities { get; }
        ICommand StartMainApplicationCmd { get; }
        ICommand StartInstanceCmd { get; }
    }
}
