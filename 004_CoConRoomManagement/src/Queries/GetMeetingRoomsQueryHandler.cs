/*
 * Lists meeting rooms as a one-element list that describes the single configured room. The room is
 * read from the configuration service. Its summary holds counts rather than the nodes themselves,
 * so it stays small compared with the details query.
 */
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using MediatR;
using CoCon.Framework.Legacy;
using CoCon.RoomManagement.Models;
using SolnoRia.ClientFramework.Service;
using Seat = CoCon.RoomManagement.Models.Seat;

namespace CoCon.RoomManagement.Queries
{
    public class GetMeetingRoomsQueryHandler: IRequestHandler<GetMeetingRoomsQuery, List<MeetingRoomInfo>>
    {
        private readonly IRoomConfigurationService _roomConfigurationService;
        private readonly ICoCoSService _coCoSService;
        private readonly ISettingsProvider _settingsProvider;

        public GetMeetingRoomsQueryHandler(IRoomConfigurationService service, ICoCoSService coCoSService, ISettingsProvider settingsProvider)
        {
            _roomConfigurationService = service;
            _coCoSService = coCoSService;
            _settingsProvider = settingsProvider;
        }

        public async Task<List<MeetingRoomInfo>> Handle(GetMeetingRoomsQuery query, System.Threading.CancellationToken token = default)
        {
            var room = await _roomConfigurationService.GetRoom();

            return new List<MeetingRoomInfo>
            {
                new MeetingRoomInfo
                {
                    // The id comes from the same GUID setting the controller checks room ids
                    // against, so clients can pass it back to the per-room endpoints. Node counts
                    // split the same way as in the details query: non-seat nodes are counted after
                    // Except removes repeats, and seats are counted separately.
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
