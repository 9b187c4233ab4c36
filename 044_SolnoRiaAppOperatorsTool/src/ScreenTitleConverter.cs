/*
 * Builds a screen-lock title from a DelegateScreen. A null value or any other type gives the
 * localized no-lock text. Otherwise the localized lock prefix is joined to the screen name.
 * ConvertBack returns null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using SolnoRia.ClientFramework;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.App.OperatorsTool
{
    
    /// <summary>
    /// Converter to create the screenlock title with localized screenlock prefix text
    /// </summary>
    [ValueConversion(typeof (DelegateScreen), typeof (string))]
    public class ScreenTitleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var screen = value as DelegateScreen;
            string title;
            if (screen == null)
            {
                new LocTextExtension("Localization:Clients:NoCurtScrLock").ResolveLocalizedValue(out title);
            }
            else
            {
                new LocTextExtension("Localization:Clients:ScreenLock").ResolveLocalizedValue(out title);
                // Nothing is put between prefix and name, so any spacing must come from the
                // resource text. For example, "Lock: " and "Hall" give "Lock: Hall".
                title += screen.Name;
            }

            return title;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
