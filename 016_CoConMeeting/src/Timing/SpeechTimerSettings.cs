/*
 * API shape for speech timer settings: five boolean behaviour flags plus a nested TimerSettings.
 * MeetingTimersController reads and writes it through MeetingTranslator.
 */
namespace CoCon.Meeting.Timing
{
    public class SpeechTimerSettings
    {
        public bool CountForEverySpeaker { get; set; }
        public bool IncludeChairmen { get; set; }
        public bool TurnOffMicrophone { get; set; }
        public bool ResetOnMicrophoneSwitchOff { get; set; }
        public bool IndicateWarningOnMicrophone { get; set; }
        public TimerSettings TimerSettings { get; set; }
    }
}
