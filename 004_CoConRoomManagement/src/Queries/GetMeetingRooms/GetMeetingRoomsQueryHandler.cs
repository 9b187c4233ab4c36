/*
 * Lists the meeting rooms as a list that always holds exactly one entry, filled from the room
 * layout, two settings and the current meeting id. Unlike the details query, the room id here
 * comes from the "GUID" setting rather than from the request. The layout is reduced to counts
 * instead of lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using CoCon.RoomManagement.Models;
using SolnoRia.ClientFramework.Service;
using CoCon.Framework.Legacy;


namespace CoCon.RoomManagement.Queries.GetMeetingRooms
{
    public class GetMeetingRoomsQueryHandler : IRequestHandler<GetMeetingRoomsQuery, List<MeetingRoomInfo>>
    {
        private readonly IRoomConfigurationService _roomConfigurationService;
        private readonly ICoCoSService _coCoSService;
        private readonly ISettingsProvider _settingsProvider;

        public GetMeetingRoomsQueryHandler(
            IRoomConfigurationService service,
            ICoCoSService coCoSService,
            ISettingsProvider settingsProvider
        )
        {
            _roomConfigurationService = service;
            _coCoSService = coCoSService;
            _settingsProvider = settingsProvider;
        }

        public async Task<List<MeetingRoomInfo>> Handle(GetMeetingRoomsQuery query, CancellationToken token = default(CancellationToken))
        {
            var room = await _roomConfigurationService.GetRoom();
            
            return new List<MeetingRoomInfo>
            {
                new MeetingRoomInfo()
                {
                    Id = _settingsProvider.GetSetting("GUID"),
                    IpAddress = _settingsProvider.GetSetting("UniCos_IP"),
                    Name = "ERS",
                    RoomNumber = 1,
                    NumberOfNodes = room.Nodes.Except(room.Nodes.OfType<Seat>()).Count(),
                    NumberOfSeats = room.Nodes.OfType<Seat>().Count(),
                    NumberOfBooths = room.Booths.Count,
                    CurrentMeetingId = _coCoSService.GetCurrentMeetingId()
                }
            };
        }
    }
}
