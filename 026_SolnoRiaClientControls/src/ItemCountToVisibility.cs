/*
 * Shows an element only when the bound ObservableCollection of AgendaItem holds at least one item.
 * A null value gives Collapsed.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public class ItemCountToVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Collapsed rather than Hidden, so the element takes no layout space when there is
            // nothing to show.
            if (value == null)
                return Visibility.Collapsed;

            ObservableCollection<AgendaItem> list = 
                value as ObservableCollection<AgendaItem>;

            if (list.Count > 0)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;

        }

        /// <summary>
        /// Converting back is not supported, so this converter works only in one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
