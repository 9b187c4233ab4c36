/*
 * Turns a nullable boolean binding value into localized yes or no text for print pages, and into
 * an empty string for null. It works in one direction only, since ConvertBack throws.
 */
using System;
using System.Net.Mime;
using System.Windows.Data;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.ClientControls.PrintPages
{
  public class BoolToString:IValueConverter
  {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Both localized texts are resolved on every call, before the null check, from the
            // Localization:Clients Yes and No keys.
            string yes;
            new LocTextExtension("Localization:Clients:Yes").ResolveLocalizedValue(out yes);
            string no;
            new LocTextExtension("Localization:Clients:No").ResolveLocalizedValue(out no);
            if (value == null)
            {
                return "";
            }
            // The unboxing cast needs a real bool; any other non-null value type throws
            // InvalidCastException.
            if ((bool) value)
            {
                return yes;
            }
            else
            {
                return no;
            }
        }

        #region IValueConverter Members

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
