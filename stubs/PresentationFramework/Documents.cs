// Stand-in for WPF's PresentationFramework under Mono: the type of the WCF proxy's client-side document fields, so
// that its data contracts load in the room service, and the window type of the central-unit plug-in's debug window
// field, so that the room service can register the plug-in (making one still fails: it builds that window).
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Windows.Documents
{
    public class FlowDocument
    {
    }
}

namespace System.Windows
{
    public class Window
    {
    }
}
