/*
 * Generic base for repositories that reads entities through the unit of work's context. Fetch and
 * Query build the same query from a specification: the entity's object set, then each include path
 * in list order, then the criteria as a filter. They differ only in how they materialize it: Fetch
 * returns a full list, and Query returns the first match or null when none exists.
 */
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

namespace SolnoRia.DataAccess.Infrastructure
{
    public abstract class RepositoryBase<TEntity> : IRepository<TEntity> where TEntity : class
    {
        protected readonly IDatabaseUnitOfWork UnitOfWork;
        /// <summary>
        /// Read on every use, so the repository always works on whatever context the unit of work
        /// currently exposes, including one recreated after Commit.
        /// </summary>
        protected CoCoSEntities Context { get { return UnitOfWork.Context; } }

        public RepositoryBase(IDatabaseUnitOfWork unitOfWork)
        {
            UnitOfWork = unitOfWork;
        }

        public ICollection<TEntity> Fetch(Specification<TEntity> specification)
        {
            return GetQuery(specification).ToList();
        }

        public TEntity Query(Specification<TEntity> specification)
        {
            return GetQuery(specification).FirstOrDefault();
        }

        private IQueryable<TEntity> GetQuery(Specification<TEntity> specification)
        {
            ObjectQuery<TEntity> query = Context.CreateObjectSet<TEntity>();
            foreach (var includeString in specification.IncludeStrings)
            {
                query = query.Include(includeString);
            }

            var criteria = specification.Criteria;
            // A null Criteria means no filter, so Fetch then returns every entity in the set.
            if (criteria != null)
            {
                return query.Where(criteria);
            }

            return query;
        }
    }
}
