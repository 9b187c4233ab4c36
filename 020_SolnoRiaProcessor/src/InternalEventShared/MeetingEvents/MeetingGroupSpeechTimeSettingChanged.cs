/*
 * Pairs a meeting group id with its SpeechTimeSettings object, which is null unless a sender
 * assigns it.
 */
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingGroupSpeechTimeSettingChanged
    {
        #region Properties

        public int MeetingGroupId { get; set; }
        public SpeechTimeSettings Setting { get; set; }

        #endregion Properties
    }
}
