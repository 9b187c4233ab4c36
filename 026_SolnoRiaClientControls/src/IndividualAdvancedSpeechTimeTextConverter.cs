/*
 * Multi-binding converter that formats a delegate's speech timer. It expects the client timer at
 * index 0 and the delegate timer settings at index 1, and returns an empty string if either is
 * missing. The formatting is done in GetSpeechTimeText, which can also be called directly with
 * both objects. Count-down mode shows the time remaining, and count-up mode shows the time used,
 * with CanGoNegative deciding how an overrun appears.
 */
using ServerShared.Extensions;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;
using System;
using System.Windows.Data;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public class IndividualAdvancedSpeechTimeTextConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var ct = values[0] as CoConClientTimer;
            var sts = values[1] as AgendaDelegateSpeechTimer;
            if (ct == null || sts == null)
            {
                return string.Empty;
            }

            return GetSpeechTimeText(sts, ct);
        }

        public string GetSpeechTimeText(AgendaDelegateSpeechTimer speechTimer, CoConClientTimer ct)
        {
            // Rounded once so that the overrun test and the text use the same value.
            var speechUsed = ct.SpeechTimeUsed.Round();

            if (speechTimer.CountDown)
            {
                // Example: SpeechTime 1:00 and 1:20 used. Count-down shows "- " followed by 0:20
                // when negatives are allowed, otherwise zero.
                if (speechUsed > ct.SpeechTime)
                {
                    return speechTimer.CanGoNegative ? "- " + speechUsed.Subtract(ct.SpeechTime).ToDalvatorString() : TimeSpan.Zero.ToDalvatorString();
                }
                return ct.SpeechTime.Subtract(speechUsed).ToDalvatorString();
            }
            else
            {
                // In the same case, count-up shows 1:20 when negatives are allowed, otherwise
                // 1:00. Usage up to and including SpeechTime is shown as it stands.
                if (speechUsed > ct.SpeechTime)
                {
                    return speechTimer.CanGoNegative ? speechUsed.ToDalvatorString() : ct.SpeechTime.ToDalvatorString();
                }
                return speechUsed.ToDalvatorString();
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
