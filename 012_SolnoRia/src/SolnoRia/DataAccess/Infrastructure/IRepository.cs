/*
 * Read contract: Fetch returns all entities matching a Specification, and Query returns one.
 */
using System.Collections.Generic;

namespace SolnoRia.DataAccess.Infrastructure
{
    public interface IRepository<TEntity> where TEntity : class
    {
        ICollection<TEntity> Fetch(Specification<TEntity> specification);
        TEntity Query(Specification<TEntity> specification);
    }
}
