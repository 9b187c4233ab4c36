/*
 * WPF value converter that reports whether a string starts with the binding's converter parameter;
 * it works one way only, and ConvertBack throws.
 */
namespace UniCosPlugin
{
    #region Using Directives

    using System;
    using System.Globalization;
    using System.Windows.Data;

    #endregion

    public class StartsWithConverter : IValueConverter
    {
        #region Public Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both casts throw if the objects aren't strings; a null value passes the cast and
            // yields false.
            string instance = (string)value;
            string text = (string)parameter;

            bool bResult = false;
            if (instance != null)
            {
                // Culture-sensitive comparison using the current culture.
                bResult = instance.StartsWith(text);
            }

            return bResult;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
