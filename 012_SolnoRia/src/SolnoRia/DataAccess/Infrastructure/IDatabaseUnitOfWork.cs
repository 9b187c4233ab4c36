/*
 * Contract for a disposable unit of work exposing the CoCoSEntities context and Commit.
 */
using System;

namespace SolnoRia.DataAccess.Infrastructure
{
    public interface IDatabaseUnitOfWork : IDisposable
    {
        CoCoSEntities Context { get; }
        void Commit();
    }
}
