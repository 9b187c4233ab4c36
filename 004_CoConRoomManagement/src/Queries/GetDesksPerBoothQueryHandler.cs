/*
 * Answers the desks-per-booth query by awaiting the interpretation module's count and returning it
 * unchanged. No room id is involved, so every room request gets the same value.
 */
using CoCon.Interpretation;
using MediatR;
using System.Threading;
using System.Threading.Tasks;

namespace CoCon.RoomManagement.Queries
{
    public class GetDesksPerBoothQueryHandler : IRequestHandler<GetDesksPerBoothQuery, int>
    {
        private readonly InterpretationErsModule _interpretationModule;

        public GetDesksPerBoothQueryHandler(InterpretationErsModule interpretationErsModule)
        {
            _interpretationModule = interpretationErsModule;
        }

        public async Task<int> Handle(GetDesksPerBoothQuery query, CancellationToken token)
        {
            return await _interpretationModule.GetDesksPerBooth();
        }
    }
}
