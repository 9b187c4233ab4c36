/*
 * Three one-way WPF value converters turn a boxed int into a Visibility. Each has its own
 * threshold and its own result for null, and converting back throws.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace SolnoRia.App.MeetingTool
{
    public class DeleteItemVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return Visibility.Collapsed;
            // Visible for zero and above, so -1 collapses and 0 shows. A non-null value must be a
            // boxed int or the cast throws.
            if ((int)value >= 0)
                return Visibility.Visible;
            return Visibility.Collapsed;

        }

        /// <summary>
        /// Converting back is not supported, so bindings using this converter must be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class ClearAllVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return Visibility.Collapsed;
            // Unlike the delete converter, zero collapses here: 0 gives Collapsed and 1 gives
            // Visible.
            if ((int)value > 0)
                return Visibility.Visible;
            return Visibility.Collapsed;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class NewVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The sense is reversed: null shows the element, as does anything below 4. For
            // example, 3 gives Visible and 4 gives Collapsed.
            if (value == null) return Visibility.Visible;
            if ((int)value >= 4)
                return Visibility.Collapsed;
            return Visibility.Visible;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
