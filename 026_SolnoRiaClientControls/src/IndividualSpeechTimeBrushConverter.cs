/*
 * A multi-value converter that turns speech-time settings and a running client timer into a
 * horizontal bar brush. The bar is filled from the left edge up to the time ratio and is
 * transparent after it. values[0] holds the general speech settings, values[1] the timer and
 * values[2] individual settings, which take precedence when present. values[3] and values[4] may
 * supply the normal and warning colors. An optional values[14] flag makes the bar transparent when
 * the applicable settings exclude the chairman.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using SolnoRia.ClientFramework.Model;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public class IndividualSpeechTimeBrushConverter : IMultiValueConverter
    {
        public Color NormalColor { get; set; }
        public Color WarningColor { get; set; }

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
            // Requires at least five values. The colors are replaced only when both are Color
            // values, and they stay stored on the converter instance for later calls.
            if (values[3] is Color && values[4] is Color)
            {
                NormalColor = (Color)values[3];
                WarningColor = (Color)values[4];
            }
            // values[14] is parsed from its string form, so "True" enables the chairman check;
            // text that fails to parse leaves it disabled.
            if (values.Length > 14)
            {
                var include = false;
                bool.TryParse(values[14].ToString(), out include);
                // When enabled, a transparent Color (not a brush) is returned if the settings in
                // use (individual first, general otherwise) do not include the chairman.
                if (include)
                {
                    if (odtimingindividualsettings != null)
                    {
                        if (!odtimingindividualsettings.IncludeChairman)
                            return Colors.Transparent;
                    }
                    else
                    {
                        if (odtimingspeechsettings != null)
                        {
                            if (!odtimingspeechsettings.IncludeChairman)
                                return Colors.Transparent;
                        }
                    }
                }
            }
            // Returns null when neither settings object is available.
            if (odtimingindividualsettings != null)
                return GetSpeechTimeBrush(odtimingindividualsettings, clienttimer);
            if (odtimingspeechsettings != null)
                return GetSpeechTimeBrush(odtimingspeechsettings, clienttimer);
            else
                return null;
        }

        /// <summary>
        /// Returns null if either input is missing or the timer is disabled. Otherwise it builds
        /// four gradient stops: a colored pair at 0 and at the ratio, then a transparent pair at
        /// the ratio and at 1. The two stops that share the ratio offset give a hard edge.
        /// </summary>
        public LinearGradientBrush GetSpeechTimeBrush(SpeechTimeSettings speechtime, CoConClientTimer ct)
        {
            if (speechtime == null ||
                ct == null ||
                !speechtime.IsEnabled)
            {
                return null;
            }
            var gradientbrush = new LinearGradientBrush
            {
                StartPoint = new System.Windows.Point(0, 0),
                EndPoint = new System.Windows.Point(1, 0),
                Opacity = 0.7
            };
            if (speechtime.CountDown)
            {
                // Count-down uses the fraction of time remaining: 120 s allowed and 30 s used
                // gives 0.75. A zero allowance counts as a full bar.
                var tempratio =
                    (ct.SpeechTime.TotalSeconds <= 0d)
                        ? 1.0d
                        : 1 - (ct.SpeechTimeUsed.TotalSeconds / ct.SpeechTime.TotalSeconds);
                // With 30 s warning time out of 120 s, the warning threshold is 0.25. With a zero
                // allowance the division gives infinity for any positive warning time, so the full
                // bar shows in the warning color.
                var tempcriticalratio = speechtime.WarningTime.TotalSeconds / ct.SpeechTime.TotalSeconds;
                if (tempratio < 0)
                {
                    tempratio = 0;
                }
                if (tempcriticalratio < 0)
                {
                    tempcriticalratio = 0;
                }
                // The example above (0.75 against 0.25) draws the normal color; once 90 s are used
                // (0.25 remaining) it switches to the warning color.
                if (tempratio <= tempcriticalratio)
                {
                    gradientbrush.GradientStops.Add(
                        new GradientStop(WarningColor, 0)
                    );
                    gradientbrush.GradientStops.Add(
                        new GradientStop(WarningColor, tempratio)
                    );
                }
                else
                {
                    gradientbrush.GradientStops.Add(
                        new GradientStop(NormalColor, 0)
                    );
                    gradientbrush.GradientStops.Add(
                        new GradientStop(NormalColor, tempratio)
                    );
                }
                gradientbrush.GradientStops.Add(
                    new GradientStop(Colors.Transparent, tempratio)
                );
                gradientbrush.GradientStops.Add(
                    new GradientStop(Colors.Transparent, 1)
                );
            }
            else//SPeeches where count up is needed.
            {
                //Normal timer
                var tempratio = (ct.SpeechTime.TotalSeconds <= 0d)
                    ? 0.0d
                    : (ct.SpeechTimeUsed.TotalSeconds / ct.SpeechTime.TotalSeconds);
                // Warning starts at the point where only WarningTime is left: with 120 s allowed
                // and 30 s warning, the threshold is 0.75, so 100 s used (0.83) draws the warning
                // color.
                var tempcriticalratio = (ct.SpeechTime.TotalSeconds -
                                         speechtime.WarningTime.TotalSeconds) /
                                        ct.SpeechTime.TotalSeconds;
                if (tempratio > 1)
                {
                    tempratio = 1;
                }
                if (tempcriticalratio > 1)
                {
                    tempcriticalratio = 1;
                }
                if (tempratio >= tempcriticalratio)
                {
                    gradientbrush.GradientStops.Add(
                        new GradientStop(WarningColor, 0)
                    );
                    gradientbrush.GradientStops.Add(
                        new GradientStop(WarningColor, tempratio)
                    );
                }
                else
                {
                    gradientbrush.GradientStops.Add(
                        new GradientStop(NormalColor, 0)
                    );
                    gradientbrush.GradientStops.Add(
                        new GradientStop(NormalColor, tempratio)
                    );
                }
                gradientbrush.GradientStops.Add(
                    new GradientStop(Colors.Transparent, tempratio)
                );
                gradientbrush.GradientStops.Add(
                    new GradientStop(Colors.Transparent, 1)
                );
            }
            return gradientbrush;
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
