/*
 * Pairs the replaced user's id, given as a plain int, with the full User object that replaces it.
 */
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class DelegateChangedInMeeting
    {
        #region Properties

        public int OldUserId { get; set; }
        public User NewUser { get; set; }

        #endregion Properties
    }
}
