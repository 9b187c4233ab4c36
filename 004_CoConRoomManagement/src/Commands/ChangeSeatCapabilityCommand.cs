/*
 * MediatR request to switch one capability of one seat on or off: SeatId picks the seat,
 * Capability picks the feature and IsEnabled gives the target state.
 */
using CoCon.RoomManagement.Models;
using MediatR;

namespace CoCon.RoomManagement.Commands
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
