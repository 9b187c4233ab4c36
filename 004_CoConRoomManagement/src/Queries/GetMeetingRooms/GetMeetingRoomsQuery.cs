/*
 * Asks for the list of meeting rooms and carries no parameters.
 */
using System.Collections.Generic;
using MediatR;
using CoCon.RoomManagement.Models;

namespace CoCon.RoomManagement.Queries.GetMeetingRooms
{
    public class GetMeetingRoomsQuery : IRequest<List<MeetingRoomInfo>>
    {
    }
}
