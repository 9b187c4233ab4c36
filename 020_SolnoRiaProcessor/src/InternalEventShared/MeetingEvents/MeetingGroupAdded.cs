/*
 * Carries a single MeetingGroup, which is null until a sender assigns it.
 */
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingGroupAdded
    {
        #region Properties
        public MeetingGroup MeetingGroup { get; set; }

        #endregion Properties
    }
}
