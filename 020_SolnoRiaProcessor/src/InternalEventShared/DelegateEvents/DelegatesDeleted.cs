/*
 * Holds a collection of delegate ids; Ids stays null until a sender assigns it.
 */
using System.Collections.Generic;

namespace SolnoRia.Processor.InternalEventShared.DelegateEvents
{
    public class DelegatesDeleted
    {
        #region Properties

        public ICollection<int> Ids { get; set; }

        #endregion Properties
    }
}
