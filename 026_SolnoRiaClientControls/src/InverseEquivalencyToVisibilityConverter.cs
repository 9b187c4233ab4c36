using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace SolnoRia.ClientControls
{
    /// <summary>
    /// Converter used for viewing the Column in the DataGrid
    /// </summary>
    public class InverseEquivalencyToVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// This method will use to perform any conversion.
        /// </summary>
        /// <param name="values">Value is a value which has been passed.</param>
        /// <param name="targetType">Type will be same as registered in property.</param>
        /// <param name="parameter">This is optional, which can be used for making any decision if required.</param>
        /// <param name="culture">This method will be used for culture information if any.</param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool result = false;
            // If the binding values are null, we will return false.
            if ((values == null) || (values.Contains(DependencyProperty.UnsetValue)))
            {
                return Visibility.Collapsed;
            }
            if (values.Length == 1 && parameter != null)
            {
                result = object.Equals(values[0], parameter);
            }
            else
            {
                double value1 = 1;
                double value2 = 2;
                // The static object.Equals treats two nulls as equal, and then the element is
                // collapsed.
                result = object.Equals(values[0], values[1]);

                // If the values passed are not of the same type, we will try comparing
                // for a case where double values may be compared.
                if (values[0] != null && values[1] != null && values[0].GetType() != values[1].GetType())
                {
                    // If the type is a double, we shall compare only if the parsing was done
                    // successfully.
                    if ((values[0] is double) || (values[1] is double))
                    {
                        if (double.TryParse(values[0].ToString(), out value1) && double.TryParse(values[1].ToString(), out value2))
                        {
                            result = object.Equals(value1, value2);
                        }
                    }
                }
            }
            // Inverted: a match collapses the element, and no match shows it.
            return (result) ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        ///  This method will be used to convert from DestinationType to
        ///  source type, if binding is TwoWay. Here, it is not used.
        /// </summary>
        /// <param name="value">Value of the Destination type</param>
        /// <param name="targetTypes">Types, will be same as registered in Property</param>
        /// <param name="parameter">Optional could be used if needed</param>
        /// <param name="culture">Return the culture information if any</param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
