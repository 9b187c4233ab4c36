/*
 * Turns an image file held in a byte array into a WPF ImageSource for bindings: the bytes are
 * decoded with System.Drawing, then copied into a BitmapSource through a GDI bitmap handle. Any
 * decoding or copy failure yields null instead of an exception.
 */
namespace SolnoRia.ClientControls
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using Bitmap = System.Drawing.Bitmap;
    using Image = System.Drawing.Image;

    [ValueConversion(typeof(string), typeof(ImageSource))]
    public class ByteArrayToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ImageSource convertedImage = null;

            if (value != null)
            {
                try
                {
                    // The cast means a value that is not a byte array throws and lands in the
                    // catch, giving null.
                    MemoryStream memoryStream = new MemoryStream((byte[])value) { Position = 0 };
                    Image image = Image.FromStream(memoryStream);
                    // The cast to Bitmap expects a raster image; a decoded metafile would throw
                    // here and also return null.
                    convertedImage = ToBitmapSource((Bitmap)image);
                    memoryStream.Close();
                    memoryStream.Dispose();
                }
                catch (Exception)
                {
                }
            }

            return convertedImage;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotImplementedException();
        }

        private static BitmapSource ToBitmapSource(System.Drawing.Bitmap source)
        {
            BitmapSource bitSrc = null;
            // The handle from GetHbitmap is deleted in finally, so it is released whether or not
            // CreateBitmapSourceFromHBitmap succeeds.
            var hBitmap = source.GetHbitmap();
            try
            {
                bitSrc = Imaging.CreateBitmapSourceFromHBitmap(
                    hBitmap,
                    IntPtr.Zero,
                    Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
            }
            catch (Win32Exception)
            {
                bitSrc = null;
            }
            finally
            {
                NativeMethods.DeleteObject(hBitmap);
            }

            return bitSrc;
        }
    }
}
