/*
 * Request for one room's details; its Id is echoed back into the result.
 */
using MediatR;

namespace CoCon.RoomManagement.Queries
{
    public class GetMeetingRoomDetailsQuery: IRequest<Models.MeetingRoomDetails>
    {
        public string Id { get; set; }

        public GetMeetingRoomDetailsQuery(string id)
        {
            Id = id;
        }
    }
}
