// Stand-in for WPF's PresentationFramework under Mono: the type of the WCF proxy's client-side document fields, so
// that its data contracts load in the room service.
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Windows.Documents
{
    public class FlowDocument
    {
    }
}
