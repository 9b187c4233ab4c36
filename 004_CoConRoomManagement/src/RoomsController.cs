/*
 * Exposes the room REST API under api/v{version}/rooms for versions 1.0 and 2.0. Reads and seat,
 * booth and node changes are sent as MediatR queries and commands to their handlers. Default
 * nameplate and synoptic ids are written straight into settings and saved at once. Every route
 * with a room id first checks it against the configured GUID setting. Since only one room exists,
 * the id selects nothing further.
 */
using CoCon.Framework.Legacy;
using CoCon.RoomManagement.Commands;
using CoCon.RoomManagement.Models;
using CoCon.RoomManagement.Queries;
using MediatR;
using Microsoft.Web.Http;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Nameplates = BelroVik.Nameplates;

namespace CoCon.RoomManagement
{
    [ApiVersion("1.0")]
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/rooms")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    public class RoomsController: ApiController
    {
        private readonly ISettingsProvider _settingsProvider;
        private readonly IMediator _mediator;

        public RoomsController(ISettingsProvider settingsProvider, IMediator mediator)
        {
            _settingsProvider = settingsProvider;
            _mediator = mediator;
        }

        /// <summary>
        /// The list route takes no id and does no validation.
        /// </summary>
        [HttpGet]
        [Route("")]
        public async Task<List<MeetingRoomInfo>> GetMeetingRooms()
        {
            var getMeetingRoomsQuery = new GetMeetingRoomsQuery();
            return await _mediator.Send(getMeetingRoomsQuery);
        }

        [HttpGet]
        [Route("{id}")]
        public async Task<MeetingRoomDetails> GetMeetingRoomDetails(string id)
        {
            // Validation runs before the query is sent, so an unknown id throws without touching
            // the room data.
            ValidateRoom(id);

            var query = new GetMeetingRoomDetailsQuery(id);

            var meetingRoomDetails = await _mediator.Send(query);
            return meetingRoomDetails;
        }

        [HttpGet]
        [Route("{id}/desksperbooth")]
        public async Task<int> GetDesksPerBooth(string id)
        {
            ValidateRoom(id);

            // The query carries no room id; the earlier check is the only use of the id.
            var query = new GetDesksPerBoothQuery();
            var desksPerBooth = await _mediator.Send(query);

            return desksPerBooth;
        }

        /// <summary>
        /// The count from the route is passed on as is; this controller sets no range on it.
        /// </summary>
        [HttpPut]
        [Route("{id}/desksperbooth/{desksPerBooth}")]
        public async Task ChangeDesksPerBooth(string id, int desksPerBooth)
        {
            ValidateRoom(id);

            var command = new ChangeDesksPerBoothCommand(desksPerBooth);
            await _mediator.Send(command);
        }

        [HttpPut]
        [Route("{id}/seats/{seatId}/priority/{priority}")]
        public async Task ChangeSeatPriority(string id, int seatId, SeatPriority priority)
        {
            ValidateRoom(id);

            var command = new ChangeSeatPriorityCommand(seatId, priority);
            await _mediator.Send(command);
        }

        [HttpPut]
        [Route("{id}/seats/{seatId}/capability/{capability}/{state}")]
        public async Task ChangeSeatCapability(string id, int seatId, SeatCapability capability, bool state)
        {
            ValidateRoom(id);

            var command = new ChangeSeatCapabilityCommand(seatId, capability, state);
            await _mediator.Send(command);
        }

        /// <summary>
        /// Web API binds parameters by name, so the route order of booth, desk and node need not
        /// match the method's order.
        /// </summary>
        [HttpPut]
        [Route("{id}/booths/{booth}/desks/{desk}/nodes/{nodeId}")]
        public async Task MoveNodeToBooth(string id, int nodeId, int booth, int desk)
        {
            ValidateRoom(id);

            var command = new MoveNodeToBoothCommand(nodeId, booth, desk);
            await _mediator.Send(command);
        }

        [HttpDelete]
        [Route("{id}/nodes/{nodeId}/booth")]
        public async Task RemoveNodeFromBooth(string id, int nodeId)
        {
            ValidateRoom(id);

            var command = new RemoveNodeFromBoothCommand(nodeId);
            await _mediator.Send(command);
        }

        /// <summary>
        /// The id is stored without checking that the layout exists. If it does not exist, the next
        /// Start replaces it with the named default.
        /// </summary>
        [HttpPut]
        [Route("{id}/nameplatelayout/{nameplateLayoutId}")]
        public void ChangeDefaultNameplateLayout(string id, string nameplateLayoutId)
        {
            ValidateRoom(id);

            // new Guid throws FormatException for text that is not a GUID, before anything is
            // saved.
            Nameplates.Properties.Settings.Default.DefaultNameplateLayoutId = new Guid(nameplateLayoutId);
            Nameplates.Properties.Settings.Default.Save();
        }

        [HttpPut]
        [Route("{id}/synoptic/{synopticId}")]
        public void ChangeDefaultRoomSynoptic(string id, string synopticId)
        {
            ValidateRoom(id);

            // Any text is stored; an empty string reads back as null from the details query, just
            // like a reset.
            Properties.Settings.Default.DefaultRoomSynopticId = synopticId;
            Properties.Settings.Default.Save();
        }

        [HttpDelete]
        [Route("{id}/synoptic")]
        public void ResetDefaultRoomSynoptic(string id)
        {
            ValidateRoom(id);

            // Null clears the setting, which the details query then reports as null.
            Properties.Settings.Default.DefaultRoomSynopticId = null;
            Properties.Settings.Default.Save();
        }

        [HttpPut]
        [Route("{id}/meetingnameplatelayout/{nameplateLayoutId}")]
        public void ChangeDefaultMeetingNameplateLayout(string id, string nameplateLayoutId)
        {
            ValidateRoom(id);

            Nameplates.Properties.Settings.Default.DefaultMeetingNameplateLayoutId = new Guid(nameplateLayoutId);
            Nameplates.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive: an id that differs from the GUID setting
        /// only in letter case is rejected with ArgumentException.
        /// </summary>
        private void ValidateRoom(string id)
        {
            var roomId = _settingsProvider.GetSetting("GUID");

            if (id != roomId)
            {
                throw new ArgumentException($"Room with id {id} not found");
            }
        }
    }
}
