/*
 * Turns a seat capability change into a seat-control call. The seat id and the on/off flag are
 * copied as they are, and the capability enum is mapped to the lowercase, underscore-separated
 * name that the seat-control module receives. The handler returns an already completed task, so a
 * caller awaiting it resumes once SetSeatCapability has returned.
 */
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using CoCon.RoomManagement.Data;
using CoCon.RoomManagement.Models;

namespace CoCon.RoomManagement.Commands.ChangeSeatCapability
{
    public class ChangeSeatCapabilityCommandHandler : IRequestHandler<ChangeSeatCapabilityCommand>
    {
        private readonly SeatControlErsModule _seatControl;

        public ChangeSeatCapabilityCommandHandler(SeatControlErsModule seatControl)
        {
            _seatControl = seatControl;
        }

        public Task<Unit> Handle(ChangeSeatCapabilityCommand request, CancellationToken cancellationToken)
        {
            _seatControl.SetSeatCapability(
                new SeatCapabilityInfo
                {
                    Seat_Id = request.SeatId,
                    Cap = new UnicosSeatCapability
                    {
                        Enabled = request.IsEnabled,
                        Name = CreateUnicosSeatCapabilityName(request.Capability)
                    }
                });

            return Task.FromResult(Unit.Value);
        }

        /// <summary>
        /// Maps each of the seven listed capabilities to a fixed name; for example, AudioRouting
        /// gives "audio_routing". A member added to SeatCapability needs its own case here, or it
        /// falls through to the default branch.
        /// </summary>
        private string CreateUnicosSeatCapabilityName(SeatCapability seatCapability)
        {
            switch (seatCapability)
            {
                case SeatCapability.AudioRouting:
                    return "audio_routing";
                case SeatCapability.Discussion:
                    return "discussion";
                case SeatCapability.Video:
                    return "video";
                case SeatCapability.Interpretation:
                    return "interpretation";
                case SeatCapability.Intercom:
                    return "intercom";
                case SeatCapability.Nameplate:
                    return "nameplate";
                case SeatCapability.Record:
                    return "record";
                default:
                    return ""; // Should never happen.
            }
        }
    }
}
