/*
 * Exposes the shared repository base over User entities through the delegate repository interface,
 * with the caller's unit of work.
 */
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.DataAccess.Repository.PreMeetings
{
    public class DelegateRepository : RepositoryBase<User>, IDelegateRepository
    {
        public DelegateRepository(IDatabaseUnitOfWork unitOfWork) : base(unitOfWork)
        {
            
        }
    }
}
