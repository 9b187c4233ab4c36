/*
 * Returns the localized text for a key built by prefixing the string converter parameter with
 * "Localization:Clients:", resolved through WPFLocalizeExtension. The bound value is ignored, and
 * a null or non-string parameter gives an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.ClientControls
{
    public class StyleLocalizationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter is string param)
            {
                new LocTextExtension("Localization:Clients:" + param).ResolveLocalizedValue(out string localizedValue);
                return localizedValue;
            }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
