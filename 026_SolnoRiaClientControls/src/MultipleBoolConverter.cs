/*
 * Multi-binding converter that returns true only when every bound value reads as the boolean true.
 * Each value is turned into text and parsed, so anything that is null or not parseable counts as
 * false.
 */
using System;
using System.Windows.Data;

namespace SolnoRia.ClientControls
{
    public class MultipleBoolConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // An empty values array skips the loop and yields true.
            foreach (var value in values)
            {
                // A boxed bool gives "True" or "False", which TryParse accepts. A string such as
                // "yes" fails to parse and returns false, the same as a parsed false.
                if (!bool.TryParse(value?.ToString() ?? "", out var result))
                {
                    return false;
                }

                if (!result)
                {
                    return false;
                }
            }
            return true;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
