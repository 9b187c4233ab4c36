/*
 * Handles ChangeDesksPerBoothCommand by passing its count to the interpretation module's
 * SetDesksPerBooth and awaiting that call.
 */
using System.Threading;
using System.Threading.Tasks;
using CoCon.Interpretation;
using MediatR;

namespace CoCon.RoomManagement.Commands
{
    public class ChangeDesksPerBoothCommandHandler : IRequestHandler<ChangeDesksPerBoothCommand>
    {
        private readonly InterpretationErsModule _interpretationErsModule;

        public ChangeDesksPerBoothCommandHandler(InterpretationErsModule interpretationErsModule)
        {
            _interpretationErsModule = interpretationErsModule;
        }

        public async Task<Unit> Handle(ChangeDesksPerBoothCommand request, CancellationToken cancellationToken)
        {
            // The value is not range-checked here, so zero or negative counts reach the module
            // unchanged.
            await _interpretationErsModule.SetDesksPerBooth(request.DesksPerBooth);

            return Unit.Value;
        }
    }
}
