/*
 * Converts a timer into hh:mm:ss strings and two flags. A null timer leaves every property at its
 * default, so the strings stay null and the flags stay false.
 */
using SolnoRia.DataAccess;
using ServerShared;
using ServerShared.Extensions;

namespace CoConAPIPlugin.JsonData
{
    internal class APITimerData
    {
        public string TotalTime { get; set; }
        public string TimeUsed { get; set; }
        public bool CountingDown { get; set; }
        public string WarningTime { get; set; }
        public bool CanExceed { get; set; }

        public APITimerData(CoConTimer timer)
        {
            if (timer != null)
            {
                this.TotalTime = timer.SpeechTime.ToString("hh\\:mm\\:ss");
                // Only the used time passes through the Round extension before it is formatted.
                this.TimeUsed = timer.SpeechTimeUsed.Round().ToString("hh\\:mm\\:ss");
                this.CountingDown = timer.CountDown;
                this.WarningTime = timer.WarningTime.ToString("hh\\:mm\\:ss");
                // CanExceed mirrors the timer's IsNegative flag.
                this.CanExceed = timer.IsNegative;
            }
        }
    }
}
