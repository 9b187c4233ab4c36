using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using SolnoRia.ClientFramework.Service;

namespace SolnoRia.App.OperatorsTool
{
    
    /// <summary>Defines a converter to determine if a ProgressBar should be mirrored.</summary>
    public class SpeechTimerCountDownConverter : IValueConverter
    {
        /// <summary>Converts a value. </summary>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value or another type counts as not counting down.
            var isp = value as IndividualSpeechTimeSettings;
            // Countdown timers fill left to right; every other case, null included, is mirrored
            // right to left.
            if (isp != null && isp.CountDown)
                return FlowDirection.LeftToRight;
            return FlowDirection.RightToLeft;
        }

        /// <summary>Converts a value. </summary>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetTypes">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            // One-way only; a two-way binding would throw here.
            throw new NotImplementedException();
        }
    }
}
