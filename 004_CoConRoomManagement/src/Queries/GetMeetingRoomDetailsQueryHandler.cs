/*
 * Builds the detail view of the single room this system serves. The room's nodes come from the
 * configuration service. The address, MAC, current meeting and default layout or synoptic ids are
 * read from settings and services at call time, so each call reflects their current values. Name
 * and room number are fixed.
 */
using CoCon.Framework.Json;
using CoCon.Framework.Legacy;
using CoCon.RoomManagement.Models;
using SolnoRia.ClientFramework.Service;
using SolnoRia.SystemRouter;
using MediatR;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seat = CoCon.RoomManagement.Models.Seat;

namespace CoCon.RoomManagement.Queries
{
    public class GetMeetingRoomDetailsQueryHandler: IRequestHandler<GetMeetingRoomDetailsQuery, MeetingRoomDetails>
    {
        private readonly IRoomConfigurationService _service;
        private readonly ICoCoSService _coCoSService;
        private readonly ISettingsProvider _settingsProvider;
        private readonly ICommPlugin _commPlugin;

        public GetMeetingRoomDetailsQueryHandler(IRoomConfigurationService service, ICoCoSService coCoSService, ISettingsProvider settingsProvider, ICommPlugin commPlugin)
        {
            _service = service;
            _coCoSService = coCoSService;
            _settingsProvider = settingsProvider;
            _commPlugin = commPlugin;
        }

        public async Task<MeetingRoomDetails> Handle(GetMeetingRoomDetailsQuery query, CancellationToken token)
        {
            var room = await _service.GetRoom();

            // Nodes are split by type: with nodes [A, Seat1, B, Seat2], Seats is [Seat1, Seat2]
            // and Nodes is [A, B]. Except also drops repeated non-seat entries, judged by the
            // nodes' equality. An empty synoptic setting, which is its default, is returned as
            // null, and so is the value stored by the reset endpoint.
            return new MeetingRoomDetails
            {
                Id = query.Id,
                IpAddress = _settingsProvider.GetSetting("UniCos_IP"),
                MacAddress = _commPlugin.GetMACAddress(),
                Name = "ERS",
                RoomNumber = 1,
                DefaultNameplateLayoutId = BelroVik.Nameplates.Properties.Settings.Default.DefaultNameplateLayoutId.ToString(),
                DefaultMeetingNameplateLayoutId = BelroVik.Nameplates.Properties.Settings.Default.DefaultMeetingNameplateLayoutId.ToString(),
                DefaultRoomSynopticId = string.IsNullOrEmpty(Properties.Settings.Default.DefaultRoomSynopticId) ? null : Properties.Settings.Default.DefaultRoomSynopticId,
                Nodes = room.Nodes.Except(room.Nodes.OfType<Seat>()).ToList(),
                Seats = room.Nodes.OfType<Seat>().ToList(),
                Booths = room.Booths.ToList(),
                CurrentMeetingId = _coCoSService.GetCurrentMeetingId()
            };
        }
    }
}
