/*
 * Identifies a single meeting group by its int Id.
 */
namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingGroupRemoved
    {
        #region Properties

        public int Id { get; set; }

        #endregion Properties
    }
}
