/*
 * Carries the requested desks-per-booth count as a MediatR request that produces no response
 * value.
 */
using MediatR;

namespace CoCon.RoomManagement.Commands.ChangeDesksPerBooth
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
