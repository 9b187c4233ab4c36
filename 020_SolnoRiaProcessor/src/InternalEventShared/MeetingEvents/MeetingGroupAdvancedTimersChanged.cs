/*
 * Lists meeting group ids as ints; the collection is null until it is assigned.
 */
using System.Collections.Generic;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingGroupAdvancedTimersChanged
    {
        #region Properties

        public ICollection<int> Ids { get; set; }

        #endregion Properties
    }
}
