/*
 * Pairs a meeting user id with a flag that turns its speech time setting on or off.
 */
namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingUserSpeechTimeSettingActivated
    {
        #region Properties

        public int MeetingUserId { get; set; }
        public bool IsEnabled { get; set; }

        #endregion Properties
    }
}
