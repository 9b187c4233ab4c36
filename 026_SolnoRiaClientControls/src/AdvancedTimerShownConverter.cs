/*
 * Decides for a multi-binding whether a speech timer is shown. It needs a timer object in
 * values[1] and a boxed double fraction in values[3]. A delegate seat sees the timer while that
 * fraction is below 1; other roles see it only if the timer also includes the chairman. Any
 * failure returns false.
 */
using SolnoRia.ClientFramework.Extensions;
using System;
using System.Windows;
using System.Windows.Data;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Services.Discussion;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public class AdvancedTimerShownConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values[1] == DependencyProperty.UnsetValue || values[1] == null) return false;
                var timer = values[1] as AgendaDelegateSpeechTimer;
                if (timer == null) return false;

                var role = SeatRoleType.Delegate;
                // A null role passes this check, throws in ToString and is caught, giving false;
                // Parse is handed Delegate as its fallback.
                if (values[0] != DependencyProperty.UnsetValue && !string.IsNullOrEmpty(values[0].ToString()))
                    role = EnumExtensions.Parse<SeatRoleType>(values[0].ToString(), SeatRoleType.Delegate);

                if (role == SeatRoleType.Delegate)
                    return (double)values[3] < 1;
                
                return timer.IncludeChairman && (double)values[3] < 1;  // timers percent lower than 100%
            }
            catch (Exception)
            {
                return false;
            }
        }
        
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings can use this; any write-back throws.
            throw new NotImplementedException();
        }
    }
}
