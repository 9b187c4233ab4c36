using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace CoCon.Framework.Extensions
{
    public static class ImageExtensions
    {
        /// <summary>
        /// The image encoded in the given format, in a stream read from its start (for the file storage's Upload).
        /// </summary>
        public static Stream ToStream(this Image image, ImageFormat format)
        {
            var stream = new MemoryStream();
            image.Save(stream, format);
            stream.Position = 0;
            return stream;
        }
    }
}
