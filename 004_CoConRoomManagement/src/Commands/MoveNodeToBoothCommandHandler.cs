/*
 * Passes a MoveNodeToBoothCommand to the interpretation module as a SeatMoveInfo, then returns a
 * completed Unit task.
 */
using System.Threading;
using System.Threading.Tasks;
using CoCon.Interpretation;
using CoCon.Interpretation.Data;
using MediatR;

namespace CoCon.RoomManagement.Commands
{
    public class MoveNodeToBoothCommandHandler : IRequestHandler<MoveNodeToBoothCommand>
    {
        private readonly InterpretationErsModule _interpretationModule;

        public MoveNodeToBoothCommandHandler(InterpretationErsModule interpretationModule)
        {
            _interpretationModule = interpretationModule;
        }

        public Task<Unit> Handle(MoveNodeToBoothCommand request, CancellationToken cancellationToken)
        {
            // NodeId becomes Seat_id, and booth and desk are copied across unchanged with no
            // bounds check; the task is built after MoveSeatToBooth returns.
            _interpretationModule.MoveSeatToBooth(new SeatMoveInfo
            {
                Dest_booth_id = request.Booth,
                Dest_desk_id = request.Desk,
                Seat_id = request.NodeId
            });

            return Task.FromResult(Unit.Value);
        }
    }
}
