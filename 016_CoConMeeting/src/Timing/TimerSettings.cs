/*
 * API shape for a timer's duration, exceed rule, warning, mode and enabled flag, converted to and
 * from service settings by MeetingTranslator.
 */
namespace CoCon.Meeting.Timing
{
    public class TimerSettings
    {
        public int Duration { get; set; }
        public bool CanExceed { get; set; }
        public int WarningBeforeExceed { get; set; }
        public TimerMode Mode { get; set; }
        public bool IsEnabled { get; set; }
    }
}
