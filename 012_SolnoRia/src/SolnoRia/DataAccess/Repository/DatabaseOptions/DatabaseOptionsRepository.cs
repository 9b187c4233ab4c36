/*
 * Keeps one options row. Update overwrites BadgeOption and IsRequestSession on the first stored
 * row, or adds the given object when the set is empty, then commits at once.
 */
using System.Linq;
using System.Security.Policy;
using SolnoRia.DataAccess.Infrastructure;
namespace SolnoRia.DataAccess.Repository.DatabaseOptions
{
    public class DatabaseOptionsRepository : RepositoryBase<SolnoRia.DataAccess.DatabaseOptions>, IDatabaseOptionsRepository
    {
        public DatabaseOptionsRepository(IDatabaseUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }

        public void Update(SolnoRia.DataAccess.DatabaseOptions data)
        {
            var model = Context.DatabaseOptionsSet.FirstOrDefault();
            if (model == null)
            {
                Context.DatabaseOptionsSet.AddObject(data);
            }
            else
            {
                model.BadgeOption = data.BadgeOption;
                model.IsRequestSession = data.IsRequestSession;
            }

            // Commit saves the change and, with EfUnitOfWork, drops the context, so later calls on
            // this unit of work get a new one.
            UnitOfWork.Commit();
        }
    }
}
