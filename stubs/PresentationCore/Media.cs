// Stand-in for WPF's PresentationCore under Mono: the types of the WCF proxy's client-side fields (pictures, brushes, colours),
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

    // A voting option's colour name becomes its brush when the option is deserialized; here it becomes none.
    public class BrushConverter : System.ComponentModel.TypeConverter
    {
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) => null;
    }

    // The voting template's option colours (a static field of the proxy's VotingTemplate).
    public struct Color
    {
    }

    public static class Colors
    {
        public static Color DarkGreen => default;
        public static Color Green => default;
        public static Color Yellow => default;
        public static Color Red => default;
        public static Color DarkRed => default;
        public static Color YellowGreen => default;
        public static Color LightBlue => default;
        public static Color LightCoral => default;
        public static Color MediumOrchid => default;
        public static Color MediumPurple => default;
        public static Color Black => default;
        public static Color Brown => default;
        public static Color Pink => default;
        public static Color Orange => default;
        public static Color Navy => default;
        public static Color Silver => default;
    }
}

namespace System.Windows.Media.Imaging
{
    public abstract class BitmapSource : ImageSource
    {
    }
}
