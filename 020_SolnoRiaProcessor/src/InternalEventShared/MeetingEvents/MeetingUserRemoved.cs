/*
 * Identifies a single meeting user by its int Id.
 */
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingUserRemoved
    {
        #region Properties

        public int Id { get; set; }

        #endregion Properties
    }
}
