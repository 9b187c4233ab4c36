/*
 * Shows how many meeting groups are in the collection bound as the first multi-binding value, as a
 * string. It returns "0" when that value is null or not an ObservableCollection<MeetingGroup>;
 * ConvertBack is not supported.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Data;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public class MeetingGroupCountConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var t = values[0] as ObservableCollection<MeetingGroup>;
            if (t == null) return 0 + "";
            return t.Count + "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
