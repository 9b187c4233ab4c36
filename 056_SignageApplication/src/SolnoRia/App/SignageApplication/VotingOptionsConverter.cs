/*
 * Multi-binding converter that takes a flag and a collection of voting options. If the flag is
 * false, it passes the collection through unchanged. If the flag is true, it builds a new
 * collection with the second and third options swapped.
 */
using SolnoRia.ClientFramework.Service;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace SolnoRia.App.SignageApplication
{
    public class VotingOptionsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // While either binding is still unresolved, null is returned.
            if (values[0] == DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue)
            {
                return null;
            }
            else
            {
                if ((bool)values[0] == false)
                {
                    return values[1];
                }
                else
                {
                    // At least three options are required, and any options after the third are
                    // dropped: [A,B,C,D] becomes [A,C,B].
                    ObservableCollection<VotingOption> options = (ObservableCollection<VotingOption>)values[1];

                    return new ObservableCollection<VotingOption>
                    {
                        options.ElementAt(0),
                        options.ElementAt(2),
                        options.ElementAt(1)
                    };
                }
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only.
            throw new NotSupportedException();
        }
    }
}
