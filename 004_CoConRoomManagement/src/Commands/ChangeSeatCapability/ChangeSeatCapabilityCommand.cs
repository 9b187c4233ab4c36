/*
 * Describes a request to switch one capability of one seat on or off. The handler turns the
 * capability into a text name before sending it on.
 */
using MediatR;
using CoCon.RoomManagement.Models;

namespace CoCon.RoomManagement.Commands.ChangeSeatCapability
{
    public class ChangeSeatCapabilityCommand : IRequest
    {
        public int SeatId { get; set; }
        public SeatCapability Capability { get; set; }
        public bool IsEnabled { get; set; }
        public ChangeSeatCapabilityCommand(int seatId, SeatCapability capability, bool isEnabled)
        {
            SeatId = seatId;
            Capability = capability;
            IsEnabled = isEnabled;
        }
    }
}
