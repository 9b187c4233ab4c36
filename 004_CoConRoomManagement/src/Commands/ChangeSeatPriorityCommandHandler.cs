/*
 * Sends a seat's new priority to the seat-control module as a property update and awaits it.
 */
using System.Threading;
using System.Threading.Tasks;
using CoCon.RoomManagement.Data;
using MediatR;

namespace CoCon.RoomManagement.Commands
{
    public class ChangeSeatPriorityCommandHandler : IRequestHandler<ChangeSeatPriorityCommand>
    {
        private readonly SeatControlErsModule _seatControl;

        public ChangeSeatPriorityCommandHandler(SeatControlErsModule seatControl)
        {
            _seatControl = seatControl;
        }

        public async Task<Unit> Handle(ChangeSeatPriorityCommand request, CancellationToken cancellationToken)
        {
            // The enum name is lowercased to form the role. Chairman gives "chairman", which also
            // sets the Chairman flag, while Vip gives "vip" with the flag false.
            await _seatControl.SetSeatProperties(new UnicosSeatPropertyInfo(request.SeatId, request.Priority.ToString().ToLower()));

            return Unit.Value;
        }
    }
}
