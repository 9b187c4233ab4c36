/*
 * Converts an ApplicationMode to a bool that is true only for OperatorDisplay and OperatorEdit.
 * Any value that fails the cast, including null, yields false. Only the forward direction is
 * supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using SolnoRia.ClientFramework;

namespace SolnoRia.ClientControls
{
    public class AppModeToShowBrokenUnitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var appMode = (ApplicationMode)value;
                return appMode == ApplicationMode.OperatorDisplay || appMode == ApplicationMode.OperatorEdit;
            }
            catch (Exception) { return false; }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
