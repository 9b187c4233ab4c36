/*
 * Keeps one SQL Server connection, built from the CoConDbContext connection string, and creates
 * the Authority and Rooms repositories on first use, so both work over that connection.
 * BeginTransaction opens the connection if it is closed and keeps the transaction it starts.
 * Commit and Rollback act on that kept transaction, so a BeginTransaction must come before them.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using CoCon.Framework.Database.Repositories;
using CoCon.Framework.Domain;
using CoCon.Framework.Domain.AuthorityEntity;
using MicroOrm.Dapper.Repositories;

namespace CoCon.Framework.Database
{
    /// <summary>
    /// The SQL Server database Dalvator_CoCoS, through the connection string named CoConDbContext.
    /// </summary>
    public class CoConDbContext : IDbContext
    {
        private IDbTransaction _transaction;
        private CustomDapperRepository<Authority> _authority;
        private DapperRepository<Room> _rooms;

        public CoConDbContext()
        {
            // When the connection string is missing, ?. yields null and the SqlConnection is still
            // created, so the failure only shows once the connection is opened.
            Connection = new SqlConnection(ConfigurationManager.ConnectionStrings["CoConDbContext"]?.ConnectionString);
        }

        public IDbConnection Connection { get; }

        public CustomDapperRepository<Authority> Authority => _authority ?? (_authority = new CustomDapperRepository<Authority>(Connection));

        public DapperRepository<Room> Rooms => _rooms ?? (_rooms = new DapperRepository<Room>(Connection));

        public void OpenConnection()
        {
            if (Connection.State != ConnectionState.Open)
                Connection.Open();
        }

        public IDbTransaction BeginTransaction()
        {
            OpenConnection();
            // A later call replaces the kept transaction, so Commit and Rollback always act on the
            // most recent one.
            return _transaction = Connection.BeginTransaction();
        }

        public void Commit()
        {
            _transaction.Commit();
        }

        public void Rollback()
        {
            _transaction.Rollback();
        }
    }
}
