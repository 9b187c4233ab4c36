/*
 * Multi-binding converter that paints a delegate's speech time as a horizontal bar. It expects the
 * client timer at index 0 and the delegate timer settings at index 1, and returns null if either
 * is missing. GetSpeechTimeBrush builds a left-to-right gradient with a solid band from 0 to a
 * ratio and transparency from that ratio to 1. The band is in the warning color once the warning
 * threshold is reached. Count-down mode shrinks the band as time is used; count-up mode grows it.
 */
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Model;
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;

    public class IndividualAdvancedSpeechTimeBrushConverter : IMultiValueConverter
    {
        /// <summary>
        /// This color and WarningColor are plain properties rather than dependency properties, so
        /// they are typically set where the converter is declared as a resource.
        /// </summary>
        public Color NormalColor { get; set; }
        public Color WarningColor { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var ct = values[0] as CoConClientTimer;
            var sts = values[1] as AgendaDelegateSpeechTimer;
            if (ct == null || sts == null)
            {
                return null;
            }

            return GetSpeechTimeBrush(sts, ct);
        }

        public LinearGradientBrush GetSpeechTimeBrush(AgendaDelegateSpeechTimer advancedSpeechTimer, CoConClientTimer ct)
        {
            // Offsets run along x from 0 to 1 over the target's width, and the whole brush is
            // drawn at 70 percent opacity.
            var gradientBrush = new LinearGradientBrush
            {
                StartPoint = new System.Windows.Point(0, 0),
                EndPoint = new System.Windows.Point(1, 0),
                Opacity = 0.7
            };
            if (advancedSpeechTimer.CountDown)
            {
                double leftRatio;
                // With no allotted time, the band shows as full.
                if (ct.SpeechTime.TotalSeconds <= 0)
                {
                    leftRatio = 1;
                }
                else
                {
                    // leftRatio is the fraction of time remaining. Example: SpeechTime 100 seconds
                    // with 70 used gives 0.3.
                    leftRatio = 1 - ct.SpeechTimeUsed.TotalSeconds / ct.SpeechTime.TotalSeconds;
                }

                // WarningTime expressed as a fraction of SpeechTime: 30 seconds of 100 gives 0.3.
                // When SpeechTime is 0, a positive WarningTime makes this infinite, so the warning
                // color is chosen.
                var warningTimeRatio = advancedSpeechTimer.WarningTime.TotalSeconds / ct.SpeechTime.TotalSeconds;
                // An overrun makes leftRatio negative; clamping it to 0 collapses the band to
                // nothing.
                if (leftRatio < 0) { leftRatio = 0; }
                if (warningTimeRatio < 0) { warningTimeRatio = 0; }
                // In the example, 0.3 <= 0.3, so the remaining 30 percent is drawn in the warning
                // color.
                if (leftRatio <= warningTimeRatio)
                {
                    gradientBrush.GradientStops.Add(new GradientStop(WarningColor, 0));
                    gradientBrush.GradientStops.Add(new GradientStop(WarningColor, leftRatio));
                }
                else
                {
                    gradientBrush.GradientStops.Add(new GradientStop(NormalColor, 0));
                    gradientBrush.GradientStops.Add(new GradientStop(NormalColor, leftRatio));
                }

                // A second stop at the same offset gives a hard edge between the color and the
                // transparent remainder instead of a fade.
                gradientBrush.GradientStops.Add(new GradientStop(Colors.Transparent, leftRatio));
                gradientBrush.GradientStops.Add(new GradientStop(Colors.Transparent, 1));
            }
            else
            {
                double ratioUsed;
                if (ct.SpeechTime.TotalSeconds <= 0)
                {
                    ratioUsed = 0;
                }
                else
                {
                    // ratioUsed is the fraction consumed: 85 of 100 seconds gives 0.85.
                    ratioUsed = ct.SpeechTimeUsed.TotalSeconds / ct.SpeechTime.TotalSeconds;
                }

                // This is the point at which the remaining time equals WarningTime: 100 seconds
                // with a 20-second warning gives 0.8. A WarningTime above SpeechTime makes it
                // negative, so the warning color applies from the start.
                var warningTimeRatio = (ct.SpeechTime.TotalSeconds - advancedSpeechTimer.WarningTime.TotalSeconds) / ct.SpeechTime.TotalSeconds;
                // Clamping keeps an overrun as a full-width band rather than an offset beyond the
                // brush.
                if (ratioUsed > 1) { ratioUsed = 1; }
                if (warningTimeRatio > 1) { warningTimeRatio = 1; }
                // In the example, 0.85 >= 0.8, so the used part is drawn in the warning color.
                if (ratioUsed >= warningTimeRatio)
                {
                    gradientBrush.GradientStops.Add(new GradientStop(WarningColor, 0));
                    gradientBrush.GradientStops.Add(new GradientStop(WarningColor, ratioUsed));
                }
                else
                {
                    gradientBrush.GradientStops.Add(new GradientStop(NormalColor, 0));
                    gradientBrush.GradientStops.Add(new GradientStop(NormalColor, ratioUsed));
                }

                gradientBrush.GradientStops.Add(new GradientStop(Colors.Transparent, ratioUsed));
                gradientBrush.GradientStops.Add(new GradientStop(Colors.Transparent, 1));
            }
            return gradientBrush;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
