/*
 * Lists meeting user ids as ints; the collection is null until it is assigned.
 */
using System.Collections.Generic;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingUserAdvancedTimersChanged
    {
        #region Properties

        public ICollection<int> Ids { get; set; }

        #endregion Properties
    }
}
