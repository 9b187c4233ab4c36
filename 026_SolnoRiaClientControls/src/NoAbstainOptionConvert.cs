/*
 * Filters a bound ObservableCollection of VotingOption into a new collection that holds only the
 * options whose IsAbstain is not true, keeping their order. A null value, or one of another type,
 * yields an empty collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public class NoAbstainOptionConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return new ObservableCollection<VotingOption>();
            }
            var votingOptions = value as ObservableCollection<VotingOption>;
            if (votingOptions != null)
            {
                // A new collection is built, so the bound source is never modified.
                var returnCollection = new ObservableCollection<VotingOption>();
                foreach (var opt in votingOptions)
                {
                    // A null IsAbstain counts as false, so such options are kept.
                    if (!opt.IsAbstain.GetValueOrDefault())
                    {
                        returnCollection.Add(opt);
                    }
                }
                return returnCollection;
            }
            return new ObservableCollection<VotingOption>();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
