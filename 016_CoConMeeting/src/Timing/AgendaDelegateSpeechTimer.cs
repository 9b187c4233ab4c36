/*
 * Settings and usage counters for one delegate's speech timer on an agenda item, identified by
 * MeetingUserId and AgendaItemId. It holds data only and has no timing logic.
 */
namespace CoCon.Meeting.Timing
{
    public class AgendaDelegateSpeechTimer
    {
        public int SpeechTime { get; set; }
        public int WarningTime { get; set; }
        public bool AutoSwitchOff { get; set; }
        public bool IncludeChairman { get; set; }
        public bool CanGoNegative { get; set; }
        public bool CountDown { get; set; }
        public int SpeechTimeUsed { get; set; }
        public int TotalSpeechTimeUsed { get; set; }
        public bool IsRunning { get; set; }
        public int MeetingUserId { get; set; }
        public int AgendaItemId { get; set; }
        public bool ResetAfterTurnOff { get; set; }
        public bool IndicationOnWarning { get; set; }
    }
}
