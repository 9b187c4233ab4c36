/*
 * Forwards a seat priority change to the seat-control module and waits for that call to finish.
 * The priority is sent as text, the enum member name in lower case, so renaming a SeatPriority
 * member changes the string the module receives.
 */
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using CoCon.RoomManagement.Data;

namespace CoCon.RoomManagement.Commands.ChangeSeatPriority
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
            await _seatControl.SetSeatProperties(
                new UnicosSeatPropertyInfo(request.SeatId, request.Priority.ToString().ToLower()
                ));

            return Unit.Value;
        }
    }
}
