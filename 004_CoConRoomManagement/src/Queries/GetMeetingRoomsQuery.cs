using CoCon.RoomManagement.Models;
using MediatR;
using System.Collections.Generic;

namespace CoCon.RoomManagement.Queries
{
    /// <summary>
    /// Carries no filter; the handler always answers with the one configured room.
    /// </summary>
    public class GetMeetingRoomsQuery: IRequest<List<MeetingRoomInfo>>
    {
    }
}
