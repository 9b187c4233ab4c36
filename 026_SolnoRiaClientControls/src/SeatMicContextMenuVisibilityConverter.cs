using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.EventPublisher;
using SolnoRia.ClientFramework.Services.Discussion;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public class SeatMicContextMenuVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // check if there are at least two values
            if (values.Length < 2 || parameter == null || !(values[0] is bool) || !(values[1] is Seat))
                return Visibility.Collapsed;

            // check input value if choosing is enabled
            if (!((bool)values[0])) return Visibility.Collapsed;

            var seat = (Seat)values[1];

            // Request entries appear only for seats whose priority is Discussion.
            if (seat.SeatPriority != SeatRoleType.Discussion && parameter.ToString().Contains("request")) return Visibility.Collapsed;

            // the seat's first unit must exist and must not be offline
            var unit = seat.Units.FirstOrDefault();
            // Seats without any unit, or whose first unit is offline, show no mic menu at all.
            if (unit == null || unit.State == UnitState.OFFLINE) return Visibility.Collapsed;

            // On (the microphone is on) shows off and request; RequestOff shows on and
            // requestOff; Off shows on and request. Any other state hides every entry.
            switch (seat.MicrophoneState)
            {
                case MicrophoneState.On:
                    if (parameter.Equals("off") || parameter.Equals("request"))
                        return Visibility.Visible;
                    break;
                case MicrophoneState.RequestOff:
                    if (parameter.Equals("on") || parameter.Equals("requestOff"))
                        return Visibility.Visible;
                    break;
                case MicrophoneState.Off:
                    if (parameter.Equals("on") || parameter.Equals("request"))
                        return Visibility.Visible;
                    break;
            }

            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
