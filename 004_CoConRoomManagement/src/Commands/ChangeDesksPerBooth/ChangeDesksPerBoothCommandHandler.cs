/*
 * Handles the desks-per-booth command by passing its count unchanged to the interpretation module,
 * then waits for that call to finish before reporting completion. The count is not checked here,
 * so any range rules are left to the module.
 */
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using CoCon.Interpretation;


namespace CoCon.RoomManagement.Commands.ChangeDesksPerBooth
{
    public class ChangeDesksPerBoothCommandHandler : IRequestHandler<ChangeDesksPerBoothCommand>
    {
        private readonly InterpretationErsModule _interpretationErsModule;

        public ChangeDesksPerBoothCommandHandler(
            InterpretationErsModule interpretationErsModule
        )
        {
            _interpretationErsModule = interpretationErsModule;
        }

        public async Task<Unit> Handle(ChangeDesksPerBoothCommand request, CancellationToken cancellationToken)
        {
            await _interpretationErsModule.SetDesksPerBooth(request.DesksPerBooth);

            return Unit.Value;
        }
    }
}
