/*
 * Adds raw-SQL helpers to the Dapper repository. The insert helpers map a row returned by the
 * caller's SQL back to an entity. The batch deletes append a parenthesised, parameterised id list,
 * built by BuildInClause, to the caller's SQL.
 */
using MicroOrm.Dapper.Repositories;
using MicroOrm.Dapper.Repositories.SqlGenerator;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Dapper;

namespace CoCon.Framework.Database.Repositories
{
    public class CustomDapperRepository<TEntity>: DapperRepository<TEntity>
    where TEntity : class
    {
        public CustomDapperRepository(IDbConnection connection) : base(connection)
        {
        }
        public CustomDapperRepository(IDbConnection connection, ISqlGenerator<TEntity> sqlGenerator) : base(connection, sqlGenerator)
        {
        }
        /// <summary>
        /// The entity's properties become the SQL parameters, so the SQL must return the inserted
        /// row itself; no row yields null.
        /// </summary>
        public async Task<TEntity> InsertAndReturnAsync(TEntity entity, string sql)
        {
            return await Connection.QuerySingleOrDefaultAsync<TEntity>(sql, entity);
        }
        public async Task<bool> DeleteBatchAsync(List<string> ids, string sql,IDbTransaction transaction)
        {
            var parameters = new DynamicParameters();
            var idstr = BuildInClause(ids, parameters);
            // The sql must end just before the list, e.g. "... IN " plus "(@id0,@id1)" for two
            // ids.
            var realSql = sql+$"({idstr})";
            return await Connection.ExecuteAsync(realSql, parameters, transaction) > 0;
        }
        public TEntity InsertAndReturn(TEntity entity, string sql)
        {
            return Connection.QuerySingleOrDefault<TEntity>(sql, entity);
        }
        public bool DeleteBatch(List<string> ids, string sql, IDbTransaction transaction)
        {
            var parameters = new DynamicParameters();
            var idstr = BuildInClause(ids, parameters);
            var realSql = sql + $"({idstr})";
            return Connection.Execute(realSql, parameters, transaction) > 0;
        }
        private static string BuildInClause(List<string> ids, DynamicParameters parameters)
        {
            var names = new List<string>();
            for (var i = 0; i < ids.Count; i++)
            {
                names.Add("@id" + i);
                parameters.Add("id" + i, ids[i]);
            }
            return string.Join(",", names);
        }
    }
}
