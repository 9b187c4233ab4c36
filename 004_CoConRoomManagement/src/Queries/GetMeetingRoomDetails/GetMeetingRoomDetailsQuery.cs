/*
 * Asks for one meeting room's details by id. The handler copies this id into the result unchecked.
 */
using MediatR;
using CoCon.RoomManagement.Models;

namespace CoCon.RoomManagement.Queries.GetMeetingRoomDetails
{
    public class GetMeetingRoomDetailsQuery : IRequest<MeetingRoomDetails>
    {
        public string Id { get; set; }

        public GetMeetingRoomDetailsQuery(string id)
        {
            Id = id;
        }
    }
}
