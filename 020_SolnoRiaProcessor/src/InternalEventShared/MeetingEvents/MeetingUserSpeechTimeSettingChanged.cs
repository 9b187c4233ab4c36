/*
 * Pairs a meeting user id with its IndividualSpeechTimeSettings object, which is null unless a
 * sender assigns it.
 */
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingUserSpeechTimeSettingChanged
    {
        #region Properties

        public int MeetingUserId { get; set; }
        public IndividualSpeechTimeSettings Setting { get; set; }

        #endregion Properties
    }
}
