/*
 * Parameterless request for the desks-per-booth count, answered by its handler.
 */
using MediatR;

namespace CoCon.RoomManagement.Queries
{
    public class GetDesksPerBoothQuery: IRequest<int>
    {
    }
}
