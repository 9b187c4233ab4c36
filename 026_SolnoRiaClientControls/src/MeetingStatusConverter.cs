/*
 * Supplies three binding converters for meeting views. One turns a collection of meeting users
 * into its count as text. One reports whether a group appears in a collection of groups, matching
 * by Id. One yields true for any non-null value. All three throw NotSupportedException from
 * ConvertBack, so they only work in one-way bindings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Converter to count the number of delegates in a meeting
    /// </summary>
    public class MeetingDelegateCountConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the first bound value is used. Anything other than an
            // ObservableCollection<MeetingUser>, including null, gives "0", and three users give
            // "3".
            var meetingUserCollection =  values[0] as ObservableCollection<MeetingUser>;
            if (meetingUserCollection == null) return 0.ToString();
            return meetingUserCollection.Count.ToString();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class MeetingDelegateInGroupConverter  : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This expects the group first and the collection second. If either is missing or of
            // the wrong type, the result is false.
            var group = values[0] as Group;
            var allGroups = values[1] as IEnumerable<Group>;

            if (group != null && allGroups != null)
            {
                foreach (var g in allGroups)
                {
                    // Matching is by Id, not by reference. A different Group instance with Id 7
                    // counts as present when the collection holds any group with Id 7.
                    if (g.Id == group.Id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class SeatIndicatorVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The result is a bool, true for any non-null value and false for null, never a
            // Visibility value.
            return value != null ? true : false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
