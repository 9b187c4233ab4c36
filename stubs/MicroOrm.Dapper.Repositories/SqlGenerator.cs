// Stand-in for MicroOrm.Dapper.Repositories: SQL for an entity class ([Table], [Key], [Column], [NotMapped]
// from DataAnnotations), with WHERE clauses translated from predicates; every value goes in as a parameter.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Dapper;

namespace MicroOrm.Dapper.Repositories.SqlGenerator
{
    public enum SqlProvider
    {
        MSSQL,
        MySQL,
        PostgreSQL,
    }

    public class SqlQuery
    {
        private readonly string _sql;

        public SqlQuery(string sql, object param)
        {
            _sql = sql;
            Param = param;
        }

        public object Param { get; }

        public string GetSql() => _sql;
    }

    public interface ISqlGenerator<TEntity> where TEntity : class
    {
        SqlProvider Provider { get; }
        string TableName { get; }
        SqlQuery GetSelectFirst(Expression<Func<TEntity, bool>> predicate);
        SqlQuery GetSelectAll(Expression<Func<TEntity, bool>> predicate);
        SqlQuery GetSelectById(object id);
        SqlQuery GetUpdate(TEntity entity);
        SqlQuery GetUpdate(Expression<Func<TEntity, bool>> predicate, TEntity entity);
        SqlQuery GetDelete(Expression<Func<TEntity, bool>> predicate);
    }

    public class SqlGenerator<TEntity> : ISqlGenerator<TEntity> where TEntity : class
    {
        private static readonly Type[] SimpleTypes =
        {
            typeof(string), typeof(decimal), typeof(DateTime), typeof(DateTimeOffset), typeof(TimeSpan), typeof(Guid), typeof(byte[]),
        };

        private readonly PropertyInfo[] _properties;
        private readonly PropertyInfo _key;

        public SqlGenerator() : this(SqlProvider.MSSQL) { }

        public SqlGenerator(SqlProvider provider)
        {
            Provider = provider;
            _properties = typeof(TEntity).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetCustomAttribute<NotMappedAttribute>() == null && IsSimple(p.PropertyType))
                .ToArray();
            // Only the first [Key] property serves as the key here, with a property named Id taken
            // when none has the attribute. The library keeps every [Key] property, so a composite
            // key is cut down to one column in this stub.
            _key = _properties.FirstOrDefault(p => p.GetCustomAttribute<KeyAttribute>() != null)
                ?? _properties.FirstOrDefault(p => p.Name == "Id");
            var table = typeof(TEntity).GetCustomAttribute<TableAttribute>();
            TableName = (table?.Schema == null ? "" : Quote(table.Schema) + ".") + Quote(table?.Name ?? typeof(TEntity).Name);
        }

        public SqlProvider Provider { get; }
        public string TableName { get; }

        private string Key => _key == null ? throw new InvalidOperationException($"{typeof(TEntity)} has no [Key] or Id property.") : Column(_key);

        public SqlQuery GetSelectFirst(Expression<Func<TEntity, bool>> predicate)
        {
            var parameters = new DynamicParameters();
            var where = Where(predicate, parameters);
            var sql = Provider == SqlProvider.MSSQL
                ? $"SELECT TOP 1 {SelectList} FROM {TableName}{where}"
                : $"SELECT {SelectList} FROM {TableName}{where} LIMIT 1";
            return new SqlQuery(sql, parameters);
        }

        public SqlQuery GetSelectAll(Expression<Func<TEntity, bool>> predicate)
        {
            var parameters = new DynamicParameters();
            return new SqlQuery($"SELECT {SelectList} FROM {TableName}{Where(predicate, parameters)}", parameters);
        }

        public SqlQuery GetSelectById(object id)
        {
            var parameters = new DynamicParameters();
            parameters.Add("Id", id);
            return new SqlQuery($"SELECT {SelectList} FROM {TableName} WHERE {Key} = @Id", parameters);
        }

        public SqlQuery GetUpdate(TEntity entity)
        {
            var parameters = UpdateParameters(entity);
            parameters.Add(_key.Name, _key.GetValue(entity));
            return new SqlQuery($"UPDATE {TableName} SET {SetList} WHERE {Key} = @{_key.Name}", parameters);
        }

        public SqlQuery GetUpdate(Expression<Func<TEntity, bool>> predicate, TEntity entity)
        {
            var parameters = UpdateParameters(entity);
            return new SqlQuery($"UPDATE {TableName} SET {SetList}{Where(predicate, parameters)}", parameters);
        }

        public SqlQuery GetDelete(Expression<Func<TEntity, bool>> predicate)
        {
            // A DELETE is always issued here. The library instead turns a delete of a class with a
            // [Status] or [Deleted] logical-delete property into an UPDATE of that property.
            var parameters = new DynamicParameters();
            return new SqlQuery($"DELETE FROM {TableName}{Where(predicate, parameters)}", parameters);
        }

        private string SelectList => string.Join(", ", _properties.Select(p => Column(p) + (ColumnName(p) == p.Name ? "" : " AS " + Quote(p.Name))));

        /// <summary>
        /// Every mapped property but the key is set on update in this stub; the library also leaves
        /// out properties marked [IgnoreUpdate].
        /// </summary>
        private IEnumerable<PropertyInfo> Updatable => _properties.Where(p => p != _key);

        private string SetList => string.Join(", ", Updatable.Select(p => $"{Column(p)} = @{p.Name}"));

        private DynamicParameters UpdateParameters(TEntity entity)
        {
            var parameters = new DynamicParameters();
            foreach (var property in Updatable)
                parameters.Add(property.Name, property.GetValue(entity));
            return parameters;
        }

        private string Where(Expression<Func<TEntity, bool>> predicate, DynamicParameters parameters) =>
            predicate == null ? "" : " WHERE " + Translate(predicate.Body, predicate.Parameters[0], parameters);

        /// <summary>
        /// Comparisons of an entity property with a value (== != &lt; &lt;= &gt; &gt;=, null as IS [NOT] NULL),
        /// joined by &amp;&amp; and ||, and bool properties on their own or negated.
        /// </summary>
        private string Translate(Expression expression, ParameterExpression entity, DynamicParameters parameters)
        {
            // Method calls in a predicate, such as Contains or StartsWith, reach the default
            // branch and throw NotSupportedException here, while the library translates them to IN
            // and LIKE.
            switch (expression)
            {
                case BinaryExpression b when b.NodeType == ExpressionType.AndAlso || b.NodeType == ExpressionType.OrElse:
                    return $"({Translate(b.Left, entity, parameters)} {(b.NodeType == ExpressionType.AndAlso ? "AND" : "OR")} {Translate(b.Right, entity, parameters)})";
                case BinaryExpression b:
                    var property = EntityProperty(b.Left, entity);
                    var valueSide = b.Right;
                    var nodeType = b.NodeType;
                    if (property == null)
                    {
                        property = EntityProperty(b.Right, entity);
                        valueSide = b.Left;
                        nodeType = Mirror(nodeType);
                    }
                    if (property == null)
                        throw new NotSupportedException($"The predicate part {b} compares no property of {typeof(TEntity).Name}.");
                    var value = Expression.Lambda(valueSide).Compile().DynamicInvoke();
                    if (value == null && (nodeType == ExpressionType.Equal || nodeType == ExpressionType.NotEqual))
                        return $"{Column(property)} IS {(nodeType == ExpressionType.Equal ? "" : "NOT ")}NULL";
                    var name = "p" + parameters.ParameterNames.Count();
                    parameters.Add(name, value);
                    return $"{Column(property)} {Operator(nodeType)} @{name}";
                case UnaryExpression u when u.NodeType == ExpressionType.Not && EntityProperty(u.Operand, entity) is PropertyInfo negated:
                    return Translate(Expression.Equal(Expression.Property(entity, negated), Expression.Constant(false)), entity, parameters);
                default:
                    if (EntityProperty(expression, entity) is PropertyInfo flag && flag.PropertyType == typeof(bool))
                        return Translate(Expression.Equal(Expression.Property(entity, flag), Expression.Constant(true)), entity, parameters);
                    throw new NotSupportedException($"The predicate part {expression} cannot be translated to SQL.");
            }
        }

        private PropertyInfo EntityProperty(Expression expression, ParameterExpression entity)
        {
            while (expression is UnaryExpression u && (u.NodeType == ExpressionType.Convert || u.NodeType == ExpressionType.ConvertChecked))
                expression = u.Operand;
            return expression is MemberExpression m && m.Expression == entity && m.Member is PropertyInfo p && _properties.Contains(p) ? p : null;
        }

        private static ExpressionType Mirror(ExpressionType nodeType)
        {
            switch (nodeType)
            {
                case ExpressionType.LessThan: return ExpressionType.GreaterThan;
                case ExpressionType.LessThanOrEqual: return ExpressionType.GreaterThanOrEqual;
                case ExpressionType.GreaterThan: return ExpressionType.LessThan;
                case ExpressionType.GreaterThanOrEqual: return ExpressionType.LessThanOrEqual;
                default: return nodeType;
            }
        }

        private static string Operator(ExpressionType nodeType)
        {
            switch (nodeType)
            {
                case ExpressionType.Equal: return "=";
                case ExpressionType.NotEqual: return "<>";
                case ExpressionType.LessThan: return "<";
                case ExpressionType.LessThanOrEqual: return "<=";
                case ExpressionType.GreaterThan: return ">";
                case ExpressionType.GreaterThanOrEqual: return ">=";
                default: throw new NotSupportedException($"The operator {nodeType} cannot be translated to SQL.");
            }
        }

        private string Column(PropertyInfo property) => Quote(ColumnName(property));

        private static string ColumnName(PropertyInfo property) => property.GetCustomAttribute<ColumnAttribute>()?.Name ?? property.Name;

        /// <summary>
        /// Names are always quoted here, in the provider's style. The library quotes them only when
        /// quotation marks are switched on for the generator.
        /// </summary>
        private string Quote(string name) =>
            Provider == SqlProvider.MSSQL ? $"[{name}]" : Provider == SqlProvider.MySQL ? $"`{name}`" : $"\"{name}\"";

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || SimpleTypes.Contains(type);
        }
    }
}
