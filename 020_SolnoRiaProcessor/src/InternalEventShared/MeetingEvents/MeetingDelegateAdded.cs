/*
 * Carries a single MeetingUser in MeetingDelegate, which is null until it is assigned.
 */
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingDelegateAdded
    {
        #region Properties

        public MeetingUser MeetingDelegate { get; set; }

        #endregion Properties
    }
}
