/*
 * Asks for the current desks-per-booth count and carries no parameters.
 */
using MediatR;

namespace CoCon.RoomManagement.Queries.GetDesksPerBooth
{
    public class GetDesksPerBoothQuery : IRequest<int>
    {
    }
}
