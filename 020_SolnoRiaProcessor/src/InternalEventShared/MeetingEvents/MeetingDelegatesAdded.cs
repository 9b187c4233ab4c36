/*
 * The batch form of MeetingDelegateAdded: a collection of MeetingUser objects that is null until
 * it is assigned.
 */
using SolnoRia.DataAccess;
using System.Collections.Generic;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingDelegatesAdded
    {
        #region Properties

        public ICollection<MeetingUser> MeetingDelegates { get; set; }

        #endregion Properties
    }
}
