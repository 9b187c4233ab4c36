using System.IO;
using System.Windows.Media.Imaging;

namespace CoCon.Client.Framework.Utility
{
    /// <summary>
    /// Images as the room service keeps them (encoded image bytes) and as WPF shows them.
    /// </summary>
    public static class ImageBytesConverter
    {
        /// <summary>
        /// The image the bytes encode, loaded at once so the stream can close; null for no bytes.
        /// </summary>
        public static BitmapImage GetImageFromData(byte[] data)
        {
            if (data == null || data.Length == 0)
                return null;

            var image = new BitmapImage();
            using (var stream = new MemoryStream(data))
            {
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
            }
            image.Freeze();
            return image;
        }

        /// <summary>
        /// The image encoded as PNG.
        /// </summary>
        public static byte[] GetDataFromImage(BitmapSource image)
        {
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(image));
            using (var stream = new MemoryStream())
            {
                encoder.Save(stream);
                return stream.ToArray();
            }
        }
    }
}
