/*
 * The counterpart of MeetingUserJoined: it pairs a MeetingUser with the Guid of a seat.
 */
using SolnoRia.DataAccess;
using SolnoRia.Processor.Meetings.Domain;
using System;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingUserUnjoined
    {
        #region Properties

        public MeetingUser MeetingUser { get; set; }
        public Guid SeatId { get; set; }

        #endregion Properties
    }
}
