/*
 * Handles a legacy request that changes one seat's priority in the current room. The query must
 * carry SeatNumber and Priority. The handler then loads the room and finds the seat whose Id
 * equals that number. It asks the room configuration service for a change only when the seat's
 * priority differs. Every outcome is sent as HTTP 200 with a numeric body: 0 after a change, 1 for
 * rejected input or nothing to do, and -1 for an unexpected error.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CoCon.Framework.Extensions;
using CoCon.Legacy.LegacyApiHandler;
using CoCon.RoomManagement;
using CoCon.RoomManagement.Models;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    public class RoomSetSeatPriorityHandler : ILegacyApiHandler
    {
        private readonly IRoomConfigurationService RoomConfigurationService;

        public RoomSetSeatPriorityHandler(IRoomConfigurationService roomConfigurationService) =>
            RoomConfigurationService = roomConfigurationService;

        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            try
            {
                var legacyApiRequest = LegacyApiRequest.ParseLegacyApi(request);

                // Both keys must be present before either value is read; if either is missing the
                // answer is 1.
                if (!legacyApiRequest.QueryContains("SeatNumber") ||
                    !legacyApiRequest.QueryContains("Priority"))
                {
                    return await LegacyApiResponse.GenerateTaskResponse(request.CreateResponse(HttpStatusCode.OK, 1));
                }

                var priority = legacyApiRequest.QueryNameValues["Priority"].CastEnumerationValue<SeatPriority>();

                int seatNumber;

                // Seat 0 is refused along with text that isn't an integer, so "0" and "abc" both
                // answer 1, while negative numbers still go on to the seat lookup.
                if (!int.TryParse(legacyApiRequest.QueryNameValues["SeatNumber"], out seatNumber) ||
                    seatNumber == 0)
                {
                    return await LegacyApiResponse.GenerateTaskResponse(request.CreateResponse(HttpStatusCode.OK, 1));
                }

                var room = await RoomConfigurationService.GetRoom();

                if (room == null)
                {
                    return await LegacyApiResponse.GenerateTaskResponse(request.CreateResponse(HttpStatusCode.OK, 1));
                }

                // SingleOrDefault gives null when no seat has this Id, and throws if two seats
                // share it, which lands in the general catch and answers -1.
                var seat = room.Nodes.OfType<Seat>().SingleOrDefault(node => node.Id == seatNumber);

                if (seat == null)
                {
                    return await LegacyApiResponse.GenerateTaskResponse(request.CreateResponse(HttpStatusCode.OK, 1));
                }

                // Asking for the priority the seat already has changes nothing and answers 1
                // rather than 0.
                if (seat.Priority == priority)
                {
                    return await LegacyApiResponse.GenerateTaskResponse(request.CreateResponse(HttpStatusCode.OK, 1));
                }

                await RoomConfigurationService.ChangeSeatPriority(seatNumber, priority);

                return await LegacyApiResponse.GenerateTaskResponse(request.CreateResponse(HttpStatusCode.OK, 0));
            }
            catch (InvalidCastException)
            {
                // An InvalidCastException from any step in the try block is treated as bad input
                // and answers 1, like the other rejection paths.
                return await LegacyApiResponse.GenerateTaskResponse(request.CreateResponse(HttpStatusCode.OK, 1));
            }
            catch (Exception)
            {
                return
                    await LegacyApiResponse.GenerateTaskResponse(request.CreateResponse(HttpStatusCode.OK, -1));
            }
        }
    }
}
