/*
 * A multi-value converter that formats the speech-time display text from general settings
 * (values[0]), individual settings (values[2], preferred when set) and the client timer
 * (values[1]). Count-down shows the remaining time, and count-up shows the elapsed time. On
 * overrun, CanGoNegative decides between showing the excess and stopping at the limit. Missing
 * inputs or disabled timing give an empty string.
 */
using ServerShared.Extensions;
using System;
using System.Globalization;
using System.Windows.Data;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public class IndividualSpeechTimeTextConverter : IMultiValueConverter
    {
        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            CultureInfo culture
        )
        {
            var odtimingspeechsettings = values[0] as SpeechTimeSettings;
            var odtimingindividualsettings = values[2] as SpeechTimeSettings;
            var clienttimer = values[1] as CoConClientTimer;
            if (odtimingindividualsettings != null)
                return GetSpeechTimeText(odtimingindividualsettings, clienttimer);
            else
                return GetSpeechTimeText(odtimingspeechsettings, clienttimer);
        }

        public string GetSpeechTimeText(SpeechTimeSettings speechtime, CoConClientTimer ct)
        {
            if (speechtime == null ||
                ct == null ||
                !speechtime.IsEnabled)
            {
                return "";
            }
            // Both the comparisons and the displayed text below use the used time after the Round
            // extension has been applied.
            var timeused = ct.SpeechTimeUsed.Round();
            if (speechtime.CountDown)
            {
                if (timeused > ct.SpeechTime)
                {
                    //negative
                    if (speechtime.CanGoNegative)
                    {
                        // Shows the excess with a leading minus: 2:15 used of 2:00 shows "- "
                        // followed by 0:15.
                        return "- " + timeused.Subtract(ct.SpeechTime).ToDalvatorString();
                    }
                    else
                    {
                        // Without negative time, an overrun shows as zero.
                        return TimeSpan.Zero.ToDalvatorString();
                    }
                }
                else
                {
                    return ct.SpeechTime.Subtract(timeused).ToDalvatorString();
                }
            }
            else//SPeeches where count up is needed.
            {
                //Normal timer
                if (timeused > ct.SpeechTime)
                {
                    if (speechtime.CanGoNegative)
                    {
                        // Keeps counting past the limit.
                        return timeused.ToDalvatorString();
                    }
                    else
                    {
                        // Stops at the limit.
                        return ct.SpeechTime.ToDalvatorString();
                    }
                }
                else
                {
                    return timeused.ToDalvatorString();
                }
            }
        }

        public object[] ConvertBack(
            object value,
            Type[] targetTypes,
            object parameter,
            CultureInfo culture
        )
        {
            // The conversion is one-way; binding back throws.
            throw new System.NotSupportedException();
        }
    }
}
