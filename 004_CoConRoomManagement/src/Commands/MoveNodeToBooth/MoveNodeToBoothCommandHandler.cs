/*
 * Forwards a request to place a node at a given booth and desk to the interpretation module,
 * reusing the node id as the seat id of the move. The booth, desk and id pass through unchecked,
 * and the handler then returns an already completed task with no value.
 */
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using CoCon.Interpretation;
using CoCon.Interpretation.Data;

namespace CoCon.RoomManagement.Commands.MoveNodeToBooth
{
    public class MoveNodeToBoothCommandHandler : IRequestHandler<MoveNodeToBoothCommand>
    {
        private readonly InterpretationErsModule _interpretationModule;

        public MoveNodeToBoothCommandHandler(
            InterpretationErsModule interpretationModule
        )
        {
            _interpretationModule = interpretationModule;
        }

        public Task<Unit> Handle(MoveNodeToBoothCommand request, CancellationToken cancellationToken)
        {
            _interpretationModule.MoveSeatToBooth(
                new SeatMoveInfo {
                    Dest_booth_id = request.Booth, 
                    Dest_desk_id = request.Desk, 
                    Seat_id = request.NodeId
                }
            );

           return Task.FromResult(Unit.Value);
        }
    }
}
