// Stand-in for MicroOrm.Dapper.Repositories: a repository of one entity class over a connection, running the
// generator's SQL through Dapper (SQL Server syntax unless another generator is given).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Dapper;
using MicroOrm.Dapper.Repositories.SqlGenerator;

namespace MicroOrm.Dapper.Repositories
{
    public class DapperRepository<TEntity> where TEntity : class
    {
        public DapperRepository(IDbConnection connection) : this(connection, new SqlGenerator<TEntity>(SqlProvider.MSSQL)) { }

        public DapperRepository(IDbConnection connection, ISqlGenerator<TEntity> sqlGenerator)
        {
            Connection = connection;
            SqlGenerator = sqlGenerator;
        }

        public IDbConnection Connection { get; }
        public ISqlGenerator<TEntity> SqlGenerator { get; }

        public Task<TEntity> FindAsync(Expression<Func<TEntity, bool>> predicate, IDbTransaction transaction = null) =>
            QueryFirst(SqlGenerator.GetSelectFirst(predicate), transaction);

        public Task<IEnumerable<TEntity>> FindAllAsync(Expression<Func<TEntity, bool>> predicate = null, IDbTransaction transaction = null)
        {
            var query = SqlGenerator.GetSelectAll(predicate);
            return Connection.QueryAsync<TEntity>(query.GetSql(), query.Param, transaction);
        }

        public Task<TEntity> FindByIdAsync(object id, IDbTransaction transaction = null) =>
            QueryFirst(SqlGenerator.GetSelectById(id), transaction);

        /// <summary>True when a row was changed.</summary>
        public async Task<bool> UpdateAsync(TEntity instance, IDbTransaction transaction = null) =>
            await Execute(SqlGenerator.GetUpdate(instance), transaction) > 0;

        public async Task<bool> UpdateAsync(Expression<Func<TEntity, bool>> predicate, TEntity instance, IDbTransaction transaction = null) =>
            await Execute(SqlGenerator.GetUpdate(predicate, instance), transaction) > 0;

        public async Task<bool> DeleteAsync(Expression<Func<TEntity, bool>> predicate, IDbTransaction transaction = null) =>
            await Execute(SqlGenerator.GetDelete(predicate), transaction) > 0;

        private async Task<TEntity> QueryFirst(SqlQuery query, IDbTransaction transaction) =>
            (await Connection.QueryAsync<TEntity>(query.GetSql(), query.Param, transaction)).FirstOrDefault();

        private Task<int> Execute(SqlQuery query, IDbTransaction transaction) =>
            Connection.ExecuteAsync(query.GetSql(), query.Param, transaction);
    }
}
