using System.Windows;

namespace SolnoRia.App.OperatorsTool
{
    /// <summary>The operators tool's start: App.xaml opens its main window.</summary>
    public partial class App : Application
    {
    }
}
