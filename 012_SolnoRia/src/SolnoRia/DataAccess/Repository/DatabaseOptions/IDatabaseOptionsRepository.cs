/*
 * Repository contract for DatabaseOptions that adds Update to the specification-based reads.
 */
using SolnoRia.DataAccess.Infrastructure;
namespace SolnoRia.DataAccess.Repository.DatabaseOptions
{
    public interface IDatabaseOptionsRepository : IRepository<SolnoRia.DataAccess.DatabaseOptions>
    {
        void Update(SolnoRia.DataAccess.DatabaseOptions data);
    }
}
