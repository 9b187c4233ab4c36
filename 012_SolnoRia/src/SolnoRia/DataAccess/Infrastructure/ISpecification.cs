/*
 * Describes a query as an optional filter expression plus navigation paths to eager-load.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace SolnoRia.DataAccess.Infrastructure
{
    public interface ISpecification<TEntity>
    {
        Expression<Func<TEntity, bool>> Criteria { get; }
        List<string> IncludeStrings { get; }
    }
}
