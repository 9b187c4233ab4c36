/*
 * Asks the interpretation module to take a seat out of its booth, sending the command's node id as
 * the seat id. Only the id is passed, and no booth or desk is named. The handler then returns an
 * already completed task with no value.
 */
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using CoCon.Interpretation;
using CoCon.Interpretation.Data;

namespace CoCon.RoomManagement.Commands.RemoveNodeFromBooth
{
    public class RemoveNodeFromBoothCommandHandler : IRequestHandler<RemoveNodeFromBoothCommand>
    {
        private readonly InterpretationErsModule _interpretationModule;

        public RemoveNodeFromBoothCommandHandler(
            InterpretationErsModule interpretationModule
        )
        {
            _interpretationModule = interpretationModule;
        }

        public Task<Unit> Handle(RemoveNodeFromBoothCommand request, CancellationToken cancellationToken)
        {
            _interpretationModule.RemoveSeatFromBooth(
                new SeatRemoveInfo { Seat_id = request.NodeId }
            );

            return Task.FromResult(Unit.Value);
        }
    }
}
