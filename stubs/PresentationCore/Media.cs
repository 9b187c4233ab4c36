// Stand-in for WPF's PresentationCore under Mono: the types of the WCF proxy's client-side fields (pictures, brushes),
// so that its data contracts load in the room service. Nothing on the server draws with them.
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Windows.Media
{
    public abstract class ImageSource
    {
    }

    public abstract class Brush
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public abstract class BitmapSource : ImageSource
    {
    }
}
