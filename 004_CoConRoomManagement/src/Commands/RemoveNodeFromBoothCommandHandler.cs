/*
 * Forwards the node id to the interpretation module's RemoveSeatFromBooth as Seat_id, then returns
 * an already completed Unit task.
 */
using System.Threading;
using System.Threading.Tasks;
using CoCon.Interpretation;
using CoCon.Interpretation.Data;
using MediatR;

namespace CoCon.RoomManagement.Commands
{
    public class RemoveNodeFromBoothCommandHandler : IRequestHandler<RemoveNodeFromBoothCommand>
    {
        private readonly InterpretationErsModule _interpretationModule;

        public RemoveNodeFromBoothCommandHandler(InterpretationErsModule interpretationModule)
        {
            _interpretationModule = interpretationModule;
        }

        public Task<Unit> Handle(RemoveNodeFromBoothCommand request, CancellationToken cancellationToken)
        {
            // Only the seat id is sent, because the request holds no booth or desk to pass along.
            _interpretationModule.RemoveSeatFromBooth(new SeatRemoveInfo
            {
                Seat_id = request.NodeId
            });

            return Task.FromResult(Unit.Value);
        }
    }
}
