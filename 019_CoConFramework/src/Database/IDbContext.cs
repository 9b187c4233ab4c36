/*
 * Contract for a database context: a connection to open, plus transaction begin, commit and
 * rollback.
 */
using System.Data;

namespace CoCon.Framework.Database
{
    public interface IDbContext
    {
        IDbConnection Connection { get; }
        
        void OpenConnection();
        
        IDbTransaction BeginTransaction();
        
        void Commit();
        
        void Rollback();
    }
}
