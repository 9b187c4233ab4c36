/*
 * Multi-binding converter that formats a group speech timer for display. It expects the group
 * timer settings at index 0 and the client timer at index 1, and returns an empty string if either
 * is missing or of another type. Fewer than two values throws on indexing. Count-down mode shows
 * the time remaining, and count-up mode shows the time used. CanGoNegative decides whether an
 * overrun is shown or clamped.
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
    public class GroupAdvancedSpeechTimeTextConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var sts = values[0] as AgendaGroupSpeechTimer;
            var ct = values[1] as CoConClientTimer;
            if (sts != null && ct != null)
            {
                // Time used is rounded before every comparison, so the same value drives both the
                // overrun test and the displayed text.
                var speechUsed = ct.SpeechTimeUsed.Round();

                if (sts.CountDown)
                {
                    // Example: SpeechTime 2:00 and 2:30 used. With CanGoNegative the text is "- "
                    // followed by 0:30, otherwise zero. Exactly 2:00 used is not an overrun and
                    // also shows zero.
                    if (speechUsed > ct.SpeechTime)
                    {
                        return sts.CanGoNegative ? "- " + speechUsed.Subtract(ct.SpeechTime).ToDalvatorString() : TimeSpan.Zero.ToDalvatorString();
                    }
                    return ct.SpeechTime.Subtract(speechUsed).ToDalvatorString();
                }
                else
                {
                    // When counting up without CanGoNegative, the display stops at SpeechTime;
                    // 2:30 used against 2:00 shows 2:00.
                    if (speechUsed > ct.SpeechTime)
                    {
                        return sts.CanGoNegative ? speechUsed.ToDalvatorString() : ct.SpeechTime.ToDalvatorString();
                    }
                    return speechUsed.ToDalvatorString();
                }
            }
            return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
