/*
 * Turns an option index and a use-number flag into display text through VotingOptionDisplay,
 * calling GetNumber when the flag is true and GetSymbols otherwise. Input that does not fit
 * returns an empty string.
 */
using SolnoRia.ClientFramework.ViewModel;
using System;
using System.Globalization;
using System.Windows.Data;

namespace SolnoRia.ClientControls
{
    public class OptionChoiceToSymbolConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values == null)
                {
                    return string.Empty;
                }

                if (values[1] == null)
                {
                    // A null flag is replaced in the array with false, so the type check below
                    // accepts it.
                    values[1] = false;
                }

                if (values.Length < 2 ||
                    !(values[0] is int?) ||
                    !(values[1] is bool?))
                {
                    return string.Empty;
                }

                var optionIndex = (((int?)(values[0])) ?? 0);
                var useNumber = (((bool?)(values[1])) ?? false);

                return useNumber ? VotingOptionDisplay.GetNumber(optionIndex) : VotingOptionDisplay.GetSymbols(optionIndex);
            }
            catch
            {
                // Any exception ends here as an empty string, including indexing an array with
                // fewer than two values or a failure inside VotingOptionDisplay.
                return string.Empty;
            }

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
