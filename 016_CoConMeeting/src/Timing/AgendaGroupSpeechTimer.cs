/*
 * Settings and usage counters for a group's speech timer on an agenda item, identified by
 * MeetingGroupId and AgendaItemId. It has the delegate timer's settings except the two reset and
 * indication flags, and adds CountForEverySpeaker.
 */
namespace CoCon.Meeting.Timing
{
    public class AgendaGroupSpeechTimer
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
        public int MeetingGroupId { get; set; }
        public bool CountForEverySpeaker { get; set; }
        public int AgendaItemId { get; set; }
    }
}
