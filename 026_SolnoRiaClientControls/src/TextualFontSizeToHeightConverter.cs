/*
 * Maps a font size to a height of 1.5 times that size, never below 30. Null, NaN, zero, or a value
 * that is not a boxed double fall back to DEFAULTFONTSIZE.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;


namespace SolnoRia.ClientControls
{
    public class TextualFontSizeToHeightConverter : IValueConverter
    {
        public double DEFAULTFONTSIZE = 11;


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                    return (((DEFAULTFONTSIZE * 1.5) >= 30) ? (DEFAULTFONTSIZE * 1.5) : 30);

                double fontSize = (double)value;

                if (double.IsNaN(fontSize) || fontSize.Equals(0))
                    fontSize = DEFAULTFONTSIZE;

                // For example, size 24 gives 36, while size 12 gives 18 and is raised to 30. A
                // negative size also ends at 30.
                return (((fontSize * 1.5) >= 30) ? (fontSize * 1.5) : 30);
            }
            catch (Exception)
            {
                // Reached when the unboxing cast throws, such as a boxed int.
                return (((DEFAULTFONTSIZE * 1.5) >= 30) ? (DEFAULTFONTSIZE * 1.5) : 30);
            }
        }


        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
