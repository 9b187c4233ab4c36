/*
 * A multi-value converter that returns the fill fraction for a speech-time bar from values[0]
 * (general settings), values[1] (client timer) and values[2] (individual settings, preferred when
 * set). Count-down gives the remaining fraction, clamped at 0; count-up gives the used fraction,
 * clamped at 1. Missing inputs or disabled timing give 1.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using SolnoRia.ClientFramework.Model;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public class IndividualSpeechTimeRatioConverter : IMultiValueConverter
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
                return GetSpeechtimeRatio(odtimingindividualsettings, clienttimer);
            else
                return GetSpeechtimeRatio(odtimingspeechsettings, clienttimer);
        }

        public double GetSpeechtimeRatio(SpeechTimeSettings speechtime, CoConClientTimer ct)
        {
            if (speechtime == null ||
                ct == null ||
                !speechtime.IsEnabled)
            {
                // Falls back to 1, a full bar.
                return 1;
            }
            if (speechtime.CountDown)
            {
                // With 120 s allowed and 30 s used, this gives 0.75; an overrun goes negative and
                // is clamped to 0, and a zero allowance gives 1.
                var tempratio = (ct.SpeechTime.TotalSeconds <= 0d)
                    ? 1.0d
                    : 1 - ((ct.SpeechTimeUsed.TotalSeconds) / ct.SpeechTime.TotalSeconds);
                if (tempratio < 0)
                {
                    tempratio = 0;
                }
                return tempratio;
            }
            else//SPeeches where count up is needed.
            {
                //Normal timer
                var tempratio = (ct.SpeechTime.TotalSeconds <= 0d)
                    ? 0.0d
                    : (ct.SpeechTimeUsed.TotalSeconds / ct.SpeechTime.TotalSeconds);
                if (tempratio > 1)
                {
                    tempratio = 1;
                }
                return tempratio;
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
