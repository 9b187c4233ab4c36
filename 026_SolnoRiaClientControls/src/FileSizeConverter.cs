/*
 * Turns a byte count into text for a one-way binding. It picks the largest of B, KB, MB or GB that
 * keeps the number under 1024 and rounds to two decimals; ConvertBack is not supported.
 */
using System;
using System.Windows.Data;

namespace SolnoRia.ClientControls
{
    public class FileSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Accepts any value Convert.ToInt64 accepts, such as an int or a numeric string.
            var fileLentg = System.Convert.ToInt64(value);

            return GetFileSizeFormat(fileLentg);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private string GetFileSizeFormat(long size)
        {
            // Zero bytes shows as an empty string, not as 0 B.
            if (size == 0)
            {
                return string.Empty;
            }

            if (size < 1024)
            {
                return string.Format("{0} B", size);
            }

            if (size < 1024 * 1024)
            {
                // For example, 1536 gives 1536 / 1024 = 1.5, shown as 1.5 KB.
                return string.Format("{0} KB", Math.Round((decimal)size / 1024, 2));
            }

            if (size < (1024 * 1024) * 1024)
            {
                return string.Format("{0} MB", Math.Round((decimal)size / (1024 * 1024), 2));
            }

            if (size < ((1024L * 1024) * 1024) * 1024)
            {
                return string.Format("{0:F} GB", Math.Round((decimal)size / ((1024 * 1024) * 1024), 2));
            }

            // One terabyte (1024^4 bytes) and above is returned as the plain byte number with no
            // unit.
            return size.ToString();
        }
    }
}
