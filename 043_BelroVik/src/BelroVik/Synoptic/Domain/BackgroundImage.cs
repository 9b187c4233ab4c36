/*
 * Carries raw image bytes with a width, height and horizontal and vertical offset, each settable
 * only within the class.
 */
namespace BelroVik.Synoptic.Domain
{
    public class BackgroundImage
    {
        public byte[] Data { get; private set; }
        public double Width { get; private set; }
        public double Height { get; private set; }
        public double HorizontalOffset { get; private set; }
        public double VerticalOffset { get; private set; }
    }
}
