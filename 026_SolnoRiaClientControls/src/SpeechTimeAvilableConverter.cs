/*
 * Subtracts the rounded second TimeSpan from the first and formats the difference with
 * ToDalvatorString. It returns empty text when an input is missing or of the wrong type, when the
 * bool in values[2] is false, or when the first span is under one second.
 */
using ServerShared.Extensions;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Extensions;

namespace SolnoRia.ClientControls
{
    public class SpeechTimeAvilableConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length < 3 || !(values[0] is TimeSpan) || !(values[1] is TimeSpan) || !(values[2] is bool)) return string.Empty;
            if (!(bool)values[2]) return string.Empty;

            var actualS = (TimeSpan)values[0];
            var previosuS = (TimeSpan)values[1];


            if (actualS.TotalSeconds < 1) return string.Empty;
            // A first span below the second shows zero instead of a negative value; for example,
            // 10 s against 25 s gives "00:00:00".
            if (actualS < previosuS) return "00:00:00";

            return actualS.Subtract(previosuS.Round()).ToDalvatorString();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
