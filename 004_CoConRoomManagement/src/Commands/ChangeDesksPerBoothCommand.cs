/*
 * MediatR request carrying one integer, the desks-per-booth count, whose only result is MediatR's
 * Unit.
 */
using MediatR;

namespace CoCon.RoomManagement.Commands
{
    public class ChangeDesksPerBoothCommand : IRequest
    {
        public int DesksPerBooth { get; set; }

        public ChangeDesksPerBoothCommand(int desksPerBooth)
        {
            DesksPerBooth = desksPerBooth;
        }
    }
}
