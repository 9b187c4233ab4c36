/*
 * Sets one LED on every unit of a seat from a legacy request. It converts LedName, LedColor and
 * LedBlinkingPace to enums, validates SeatNr, and finds the matching seat in the room. It then
 * sends one LedInfo per unit to the education module. Every outcome is HTTP 200 with a numeric
 * body: 0 after the loop, 1 for bad input or a missing room or seat, and -1 for any other
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoCon.Discussion;
using CoCon.Framework.Extensions;
using CoCon.Legacy.LegacyApiHandler;
using CoCon.RoomManagement;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CoCon.Discussion.Data;
using CoCon.Discussion.Models;
using CoCon.RoomManagement.Models;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    public class SetMicLedApiHandler : ILegacyApiHandler
    {
        private readonly IRoomConfigurationService _roomConfigurationService;
        private readonly EducationErsModule _educationErsModule;

        public SetMicLedApiHandler(EducationErsModule educationErsModule, IRoomConfigurationService roomConfigurationService)
        {
            _educationErsModule = educationErsModule;
            _roomConfigurationService = roomConfigurationService;
        }

        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            try
            {
                var legacyApiRequest = LegacyApiRequest.ParseLegacyApi(request);

                var legacyApiLedName = legacyApiRequest.QueryNameValues["LedName"];
                var legacyApiLedColor = legacyApiRequest.QueryNameValues["LedColor"];
                var legacyApiLedBlinkingPace = legacyApiRequest.QueryNameValues["LedBlinkingPace"];

                // The three conversions run before SeatNr is read, so an InvalidCastException
                // raised here answers 1 regardless of the seat number.
                var ledType = legacyApiLedName.CastEnumerationValue<LedType>();
                var ledColor = legacyApiLedColor.CastEnumerationValue<LedColors>();
                var ledBlinkingPace = legacyApiLedBlinkingPace.CastEnumerationValue<LedBlinkingPace>();

                int seatNumber;

                // SeatNr must be a non-zero integer; "0" or non-numeric text answers 1.
                if (!int.TryParse(legacyApiRequest.QueryNameValues["SeatNr"], out seatNumber) || seatNumber == 0)
                {
                    return await LegacyApiResponse.GenerateTaskResponse(request.CreateResponse(HttpStatusCode.OK, 1));
                }

                var room = await _roomConfigurationService.GetRoom();

                if (room == null)
                {
                    return await LegacyApiResponse.GenerateTaskResponse(request.CreateResponse(HttpStatusCode.OK, 1));
                }

                // The result is null when no seat has this Id; two seats with the same Id make
                // SingleOrDefault throw, which answers -1.
                var seat = room.Nodes.OfType<Seat>().SingleOrDefault(node => node.Id == seatNumber);

                if (seat == null)
                {
                    return await LegacyApiResponse.GenerateTaskResponse(request.CreateResponse(HttpStatusCode.OK, 1));
                }

                // Each unit gets its own LedInfo keyed by the unit Id with the same single Led,
                // and a seat with no units sends nothing yet still answers 0.
                foreach (var unitInfo in seat.Units)
                {
                    _educationErsModule.SetLed(new LedInfo()
                    {
                        Uid = unitInfo.Id,
                        Leds = new List<Led>()
                        {
                            new Led()
                            {
                                // Enum member names are sent in lower case, so a member named Red
                                // would go out as "red".
                                Name = ledType.ToString().ToLower(),
                                Color = ledColor.ToString().ToLower(),
                                Blink = ledBlinkingPace.ToString().ToLower()
                            }
                        }
                    });
                }

                return await LegacyApiResponse.GenerateTaskResponse(request.CreateResponse(HttpStatusCode.OK, 0));
            }
            catch (InvalidCastException)
            {
                // This catch shares code 1 with the other bad-input paths.
                return await LegacyApiResponse.GenerateTaskResponse(request.CreateResponse(HttpStatusCode.OK, 1));
            }
            catch (Exception)
            {
                return await LegacyApiResponse.GenerateTaskResponse(request.CreateResponse(HttpStatusCode.OK, -1));
            }
        }
    }
}
