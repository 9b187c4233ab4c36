/*
 * Writes the command's room through the database context's Rooms set and returns the bool that
 * UpdateAsync produces.
 */
using System.Threading;
using System.Threading.Tasks;
using CoCon.Framework.Database;
using MediatR;

namespace CoCon.RoomManagement.Commands
{
    public class UpdateRoomCommandCommandHandler : IRequestHandler<UpdateRoomCommand, bool>
    {
        private readonly CoConDbContext _dbContext;

        public UpdateRoomCommandCommandHandler(CoConDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        public async Task<bool> Handle(UpdateRoomCommand request, CancellationToken cancellationToken)
        {
            // The cancellation token is not passed on to UpdateAsync.
            return await _dbContext.Rooms.UpdateAsync(request.Room);
        }
    }
}
