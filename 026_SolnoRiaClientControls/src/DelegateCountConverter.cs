/*
 * Gives a multi-binding the element count of its first value as a string. Any value that is not an
 * ObservableCollection of User, including null, shows as "0".
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public class DelegateCountConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Only values[0] is read. The other entries in values have no effect on the result.
            ObservableCollection<User> delegateList = values[0] as ObservableCollection<User>;
            if (delegateList == null)
            {
                // Returns the string "0" rather than the number, so both branches hand the binding
                // the same type.
                return 0.ToString() + "";
            }
            return delegateList.Count.ToString() + "";
        }


        /// <summary>
        /// Converting back is not supported, so only a one-way binding can use this converter.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
