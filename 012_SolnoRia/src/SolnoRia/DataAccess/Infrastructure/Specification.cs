/*
 * Base for query specifications. A subclass passes its filter to the protected constructor and
 * registers eager-load paths with AddInclude, either as a string or as a member lambda turned into
 * a property name. RepositoryBase reads both when building the query.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace SolnoRia.DataAccess.Infrastructure
{
    public abstract class Specification<TEntity> : ISpecification<TEntity>
    {
        public List<string> IncludeStrings { get; } = new List<string>();

        /// <summary>
        /// Leaves Criteria null, which RepositoryBase treats as no filter.
        /// </summary>
        public Specification() { }

        protected Specification(Expression<Func<TEntity, bool>> criteria)
        {
            Criteria = criteria;            
        }

        public Expression<Func<TEntity, bool>> Criteria { get; }

        protected virtual void AddInclude(Expression<Func<TEntity, object>> includeExpression)
        {
            IncludeStrings.Add(includeExpression.ToPropertyName());
        }

        protected virtual void AddInclude(string includeString)
        {
            IncludeStrings.Add(includeString);
        }
    }
}
