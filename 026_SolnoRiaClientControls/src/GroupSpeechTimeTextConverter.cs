/*
 * Produces a group's speech-time text from a SpeechTimeSettings and CoConClientTimer pair. It
 * returns an empty string when either is missing or timing is disabled. Count-down shows the
 * allotted time minus the rounded used time, and count-up shows the used time. CanGoNegative
 * decides what appears once usage exceeds the allotment.
 */
using ServerShared.Extensions;
using System;
using System.Windows;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;
using System.Windows.Data;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public class GroupSpeechTimeTextConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var settings = values[0] as SpeechTimeSettings;
            var groupSpeechTime = values[1] as CoConClientTimer;
            if (settings != null && groupSpeechTime != null)
            {
                if (settings.IsEnabled)
                {
                    // Used time passes through the Round extension once, and that value is
                    // compared and shown in every branch below.
                    TimeSpan oSpeechTime = groupSpeechTime.SpeechTimeUsed.Round();
                    if (settings.CountDown)
                    {
                        
                        if (oSpeechTime > groupSpeechTime.SpeechTime)
                        {
                            if (settings.CanGoNegative)
                            {
                                // Shows the overrun with a leading minus: 5:20 used of 5:00 shows
                                // "- " followed by the 0:20 overrun.
                                return "- " + oSpeechTime.Subtract(groupSpeechTime.SpeechTime).ToDalvatorString();
                            }
                            else
                            {
                                // Without CanGoNegative, a countdown stops at zero.
                                return TimeSpan.Zero.ToDalvatorString();
                                
                            }
                        }
                        else
                        {
                            return groupSpeechTime.SpeechTime.Subtract(oSpeechTime).ToDalvatorString();
                        }
                    }
                    else
                    {
                        if (oSpeechTime > groupSpeechTime.SpeechTime)
                        {
                            if (settings.CanGoNegative)
                            {
                                return oSpeechTime.ToDalvatorString();
                            }
                            else
                            {
                                // Without CanGoNegative, the count-up display is capped at the
                                // allotted time.
                                return groupSpeechTime.SpeechTime.ToDalvatorString();
                            }
                        }
                        else
                        {
                            return oSpeechTime.ToDalvatorString();
                        }
                    }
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
