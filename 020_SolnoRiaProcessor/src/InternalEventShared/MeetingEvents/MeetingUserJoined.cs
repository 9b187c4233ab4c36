/*
 * Pairs a MeetingUser with the Guid of a seat. Seats here use Guid ids, unlike the int seat
 * numbers in other messages.
 */
using SolnoRia.DataAccess;
using SolnoRia.Processor.Meetings.Domain;
using System;

namespace SolnoRia.Processor.InternalEventShared.MeetingEvents
{
    public class MeetingUserJoined
    {
        #region Properties

        public MeetingUser MeetingUser { get; set; }
        public Guid SeatId { get; set; }

        #endregion Properties
    }
}
