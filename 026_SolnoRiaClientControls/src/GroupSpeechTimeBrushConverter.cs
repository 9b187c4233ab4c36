/*
 * Builds the horizontal bar behind a group's speech-time display in a multi-binding. values[0] is
 * the SpeechTimeSettings and values[1] the CoConClientTimer; values[2] and values[3], when both
 * are Color, replace NormalColor and WarningColor. The filled part runs from the left edge to the
 * used (count-up) or remaining (count-down) fraction of the allotted time, and the rest is
 * transparent. The fill is WarningColor once the warning threshold is reached and NormalColor
 * before it. Null is returned when either object has the wrong type or timing is disabled.
 */
using System;
using System.Windows;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;
using System.Windows.Data;
using System.Windows.Media;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public class GroupSpeechTimeBrushConverter : IMultiValueConverter
    {
        public Color NormalColor { get; set; }
        public Color WarningColor { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var settings = values[0] as SpeechTimeSettings;
            var groupSpeechTime = values[1] as CoConClientTimer;
            // The bound colors are stored in the properties, so they persist for later calls whose
            // color values are not Color.
            if (values[2] is Color && values[3] is Color)
            {
                NormalColor = (Color)values[2];
                WarningColor = (Color)values[3];
            }
            if (settings != null && groupSpeechTime != null)
            {
                if (settings.IsEnabled)
                {
                    // StartPoint (0,0) to EndPoint (1,0) makes stop offsets run left to right
                    // across the element's width.
                    var brush = new LinearGradientBrush();
                    brush.StartPoint = new Point(0, 0);
                    brush.EndPoint = new Point(1, 0);
                    brush.Opacity = 0.7;

                    if (settings.CountDown)
                    {
                        double oPercentage;
                        if (groupSpeechTime.SpeechTime.TotalSeconds > 0)
                        {
                            // Fraction of time left; for example, 450 s used of 600 s gives 0.25.
                            oPercentage = (1 - (groupSpeechTime.SpeechTimeUsed.TotalSeconds / groupSpeechTime.SpeechTime.TotalSeconds));
                        }
                        else
                        {
                            oPercentage = 1;
                        }
                        // Warning threshold as a fraction of the allotment: 120 s of 600 s gives
                        // 0.2, so 0.25 left still draws in NormalColor.
                        double oWarningPercentage = (settings.WarningTime.TotalSeconds / groupSpeechTime.SpeechTime.TotalSeconds);

                        // Overrun makes the fraction negative, and clamping it to 0 leaves nothing
                        // filled.
                        if (oPercentage < 0)
                            oPercentage = 0;

                        if (oWarningPercentage < 0)
                            oWarningPercentage = 0;

                        if (oPercentage <= oWarningPercentage)
                        {
                            brush.GradientStops.Add(new GradientStop(WarningColor, 0));
                            brush.GradientStops.Add(new GradientStop(WarningColor, oPercentage));
                        }
                        else
                        {
                            brush.GradientStops.Add(new GradientStop(NormalColor, 0));
                            brush.GradientStops.Add(new GradientStop(NormalColor, oPercentage));
                        }

                        // A transparent stop at the same offset as the last colored one gives a
                        // hard edge instead of a blend.
                        brush.GradientStops.Add(new GradientStop(Colors.Transparent, oPercentage));
                        brush.GradientStops.Add(new GradientStop(Colors.Transparent, 1));
                    }
                    else
                    {
                        double oPercentage;
                        if (groupSpeechTime.SpeechTime.TotalSeconds > 0)
                        {
                            // Fraction of time used; 500 s of 600 s gives about 0.833.
                            oPercentage = (groupSpeechTime.SpeechTimeUsed.TotalSeconds / groupSpeechTime.SpeechTime.TotalSeconds);
                        }
                        else
                        {
                            oPercentage = 0;
                        }
                        // Point where the bar turns to WarningColor: with a 120 s warning of 600
                        // s, (600 - 120) / 600 = 0.8, so 0.833 draws in WarningColor.
                        double oWarningPercentage = ((groupSpeechTime.SpeechTime.TotalSeconds - settings.WarningTime.TotalSeconds) / groupSpeechTime.SpeechTime.TotalSeconds);

                        // Clamped so that overrun keeps the bar full instead of running past the
                        // right edge.
                        if (oPercentage > 1)
                            oPercentage = 1;

                        if (oWarningPercentage > 1)
                            oWarningPercentage = 1;

                        if (oPercentage >= oWarningPercentage)
                        {
                            brush.GradientStops.Add(new GradientStop(WarningColor, 0));
                            brush.GradientStops.Add(new GradientStop(WarningColor, oPercentage));
                        }
                        else
                        {
                            brush.GradientStops.Add(new GradientStop(NormalColor, 0));
                            brush.GradientStops.Add(new GradientStop(NormalColor, oPercentage));
                        }

                        brush.GradientStops.Add(new GradientStop(Colors.Transparent, oPercentage));
                        brush.GradientStops.Add(new GradientStop(Colors.Transparent, 1));
                    }

                    return brush;
                }
            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
