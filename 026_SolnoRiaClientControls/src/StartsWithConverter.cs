/*
 * Tells a binding whether a string value starts with the text given as the converter parameter,
 * one way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace SolnoRia.ClientControls
{
    [ValueConversion(typeof(string), typeof(bool))]
    public class StartsWithConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value,
            Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                string text = (string)value;
                string pattern = (string)parameter;

                // A null value is passed back as null rather than false; for example, value "abc"
                // with parameter "ab" gives true.
                return text.StartsWith(pattern);
            }
            else
            {
                return value;
            }
        }

        public object ConvertBack(object value,
            Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings can use this converter.
            throw new NotSupportedException();
        }

        #endregion IValueConverter Members
    }
}
