/*
 * Turns a ChangeSeatCapabilityCommand into a SeatCapabilityInfo for the seat-control module. The
 * seat id is copied, the enum capability is translated to its lowercase name and paired with the
 * enabled flag. Properties stays null, so Newtonsoft omits it from the JSON.
 */
using System.Threading;
using System.Threading.Tasks;
using CoCon.RoomManagement.Data;
using CoCon.RoomManagement.Models;
using MediatR;

namespace CoCon.RoomManagement.Commands
{
    public class ChangeSeatCapabilityCommandHandler : IRequestHandler<ChangeSeatCapabilityCommand>
    {
        private readonly SeatControlErsModule _seatControl;

        public ChangeSeatCapabilityCommandHandler(SeatControlErsModule seatControl)
        {
            _seatControl = seatControl;
        }

        /// <summary>
        /// MediatR.Unit is written in full because the imported Models namespace also defines a
        /// Unit class.
        /// </summary>
        public Task<MediatR.Unit> Handle(ChangeSeatCapabilityCommand request, CancellationToken cancellationToken)
        {
            // The returned task is built with Task.FromResult after SetSeatCapability returns.
            _seatControl.SetSeatCapability(new SeatCapabilityInfo
            {
                Seat_Id = request.SeatId,
                Cap = new UnicosSeatCapability
                {
                    Enabled = request.IsEnabled,
                    Name = CreateUnicosSeatCapabilityName(request.Capability)
                }
            });

            return Task.FromResult(MediatR.Unit.Value);
        }

        /// <summary>
        /// Maps each of the seven SeatCapability values to a fixed lowercase name, for example
        /// AudioRouting to "audio_routing". Only an integer cast outside the enum reaches the
        /// default branch.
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
                    return "";
            }
        }
    }
}
