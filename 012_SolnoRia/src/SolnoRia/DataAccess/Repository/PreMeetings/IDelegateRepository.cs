using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.DataAccess.Repository.PreMeetings
{
    /// <summary>
    /// Delegates (users) by specification.
    /// </summary>
    public interface IDelegateRepository : IRepository<User>
    {
    }
}
