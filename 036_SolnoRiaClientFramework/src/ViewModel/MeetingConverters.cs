using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace SolnoRia.ClientFramework.ViewModel
{
    /// <summary>A meeting's setting (type, access) as the text of the same name in the clients' dictionary.</summary>
    public class ConferenceTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value == null ? string.Empty : LocalTextHelper.GetLocText(value.ToString());

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    public class DefaultConferenceTypeConverter : ConferenceTypeConverter { }

    public class AccessTypeConverter : ConferenceTypeConverter { }

    public class AccessOptionConverter : ConferenceTypeConverter { }

    /// <summary>A day of the week (or a date's) by its name in the culture shown.</summary>
    public class WeekdaysConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var day = value is DateTime date ? date.DayOfWeek : value as DayOfWeek?;
            return day.HasValue ? culture.DateTimeFormat.GetDayName(day.Value) : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>Whether voting can be used: the flag bound is true.</summary>
    public class IsVotingEnabledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value as bool? == true;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>Whether a licensed function can be used: every condition bound (licence, connection) holds.</summary>
    public class IslicenseValidConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) =>
            values != null && values.All(v => v as bool? == true);

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
