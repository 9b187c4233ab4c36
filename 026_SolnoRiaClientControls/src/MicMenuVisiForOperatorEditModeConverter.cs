/*
 * Decides whether one microphone context-menu entry, named by the converter parameter, is shown
 * for a seat while an operator edits a meeting being prepared. The entry is visible only when
 * values[0] is true, values[1] is a Seat, values[3] is OperatorEdit and values[4] is
 * PrepareOpened; otherwise it is collapsed.
 */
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
    public class MicMenuVisiForOperatorEditModeConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // check if there are at least five values
            if (values.Length < 5 || parameter == null || !(values[0] is bool) || !(values[1] is Seat)) return Visibility.Collapsed;

            // check input value if choosing is enabled
            if (!((bool)values[0])) return Visibility.Collapsed;

            var seat = (Seat)values[1];

            // A parameter containing "request", which covers both "request" and "requestOff", is
            // hidden for seats whose SpeakPriority is 10.
            if (seat.SpeakPriority == 10 && parameter.ToString().Contains("request")) return Visibility.Collapsed;

            if (!(values[3] is ApplicationMode)) return Visibility.Collapsed;
            var appMode = (ApplicationMode)values[3];
            // A missing or unset meeting status counts as Closed, which hides the entry.
            var meetingStatus = values[4] == null || values[4] == DependencyProperty.UnsetValue ? MeetingStatus.Closed : (MeetingStatus)values[4];

            if ((appMode != ApplicationMode.OperatorEdit) ||
                (meetingStatus != MeetingStatus.PrepareOpened)) return Visibility.Collapsed;

            // The parameter is compared with plain strings. For example, a seat whose microphone
            // is Off shows the "on" and "request" entries and hides "off".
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
