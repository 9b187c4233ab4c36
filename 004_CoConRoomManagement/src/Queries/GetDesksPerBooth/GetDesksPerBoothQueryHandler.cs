/*
 * Answers the desks-per-booth query by awaiting the interpretation module's own value and
 * returning it unchanged. The number returned is whatever the module reports at that moment, and
 * nothing is cached in this handler.
 */
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using CoCon.Interpretation;

namespace CoCon.RoomManagement.Queries.GetDesksPerBooth
{
    public class GetDesksPerBoothQueryHandler : IRequestHandler<GetDesksPerBoothQuery, int>
    {
        private readonly InterpretationErsModule _interpretationModule;

        public GetDesksPerBoothQueryHandler(
            InterpretationErsModule interpretationErsModule
        )
        {
            _interpretationModule = interpretationErsModule;
        }

        public async Task<int> Handle(GetDesksPerBoothQuery query, CancellationToken token)
        {
            return await _interpretationModule.GetDesksPerBooth();
        }
    }
}
