/*
 * Three WPF value converters turn a bool binding into a Visibility. They differ in which value
 * shows the element and in how null is handled, and none of them supports converting back.
 */
using System.Windows.Data;

namespace SolnoRia.App.MeetingTool
{
    public class DelegateRibbonVisibilityConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // True collapses and false shows. The value is unboxed directly, so it must be a bool.
            if ((bool)value)
            {
                return System.Windows.Visibility.Collapsed;
            }
            return System.Windows.Visibility.Visible;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack throws, so bindings using these converters must be one-way.
            throw new System.NotSupportedException();
        }
    }

    public class TcastVisibilityConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null and false both collapse the element; only true shows it.
            if (value == null)
            {
                return System.Windows.Visibility.Collapsed;
            }
            if ((bool)value)
            {
                return System.Windows.Visibility.Visible;
            }
            return System.Windows.Visibility.Collapsed;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }

    public class InverseBoolVisibilityConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null collapses the element just as true does; only false shows it.
            if (value == null)
            {
                return System.Windows.Visibility.Collapsed;
            }
            if ((bool)value)
            {
                return System.Windows.Visibility.Collapsed;
            }
            return System.Windows.Visibility.Visible;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
