/*
 * Joins a list of MeetingGroup values into one comma-separated string, using each group's
 * ToString. Anything that is not an IList<MeetingGroup>, including null, gives an empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using SolnoRia.ClientFramework;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public class GroupsStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var resultString = string.Empty;

            if (!(value is IList<MeetingGroup> groups)) return resultString;

            resultString = groups.Aggregate<MeetingGroup, string>(resultString, (s, g) => s + g.ToString() + ", ");
            // Each group appends ", ", so any non-empty list yields at least two characters. For
            // groups A and B the aggregate "A, B, " is trimmed to "A, B", and an empty list stays
            // empty.
            if (resultString.Length > 1)
                resultString = resultString.Substring(0, resultString.Length - 2); // remove ", " last two chars

            return resultString;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
