/*
 * Lets a numeric seconds field bind to a TimeSpan. Any input that is not a TimeSpan converts to 0,
 * and any input that is not a double converts back to TimeSpan.Zero.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace SolnoRia.App.MeetingTool
{
    /// <summary>
    /// Converts a time span to its total seconds and back.
    /// </summary>
    public class TimeSpanToSecondsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A span of 2 minutes 30 seconds gives 150.0, and fractions of a second are kept.
            return value is TimeSpan time ? time.TotalSeconds : 0d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is double seconds ? TimeSpan.FromSeconds(seconds) : TimeSpan.Zero;
        }
    }
}
