/*
 * Formats a TimeSpan binding value as hh:mm:ss text for print pages, and as 00:00:00 for null;
 * converting back is not supported.
 */
using System;
using System.Windows.Data;

namespace SolnoRia.ClientControls.PrintPages
{
  public class FormatSpanTime:IValueConverter
  {

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (value == null)
      {
        return "00:00:00";
      }

      var timeSpan = (TimeSpan) value;

      // D2 pads each component to two digits, so 1 hour 5 minutes 7 seconds becomes 01:05:07.
      var hour = timeSpan.Hours.ToString("D2");
      var minute = timeSpan.Minutes.ToString("D2");
      var second = timeSpan.Seconds.ToString("D2");
     


      return hour + ":" + minute + ":" + second;
    }

    #region IValueConverter Members

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
            throw new NotImplementedException();
    }

    #endregion
  }
}
