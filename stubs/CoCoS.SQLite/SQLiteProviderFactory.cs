// Stand-in for SQL Server: the CoCoS database in a SQLite file. EF4 (System.Data.Entity) reaches SQLite through
// System.Data.SQLite.Linq, whose provider has no store type for Edm.Time; this provider (invariant name
// CoCoS.SQLite, named by CoCoSModel.SQLite.ssdl) adds the store type "time", an integer of ticks (the schema's
// bigint columns) that the model sees as Edm.Time, sends TimeSpan values as ticks and hands back each result
// column as the CLR type that EF expects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Linq = System.Data.SQLite.Linq;

namespace CoCoS.SQLite
{
    public sealed class SQLiteProviderFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly SQLiteProviderFactory Instance = new SQLiteProviderFactory();

        private static DbProviderFactory Inner => Linq.SQLiteProviderFactory.Instance;

        public override DbCommand CreateCommand() => Inner.CreateCommand();
        public override DbConnection CreateConnection() => Inner.CreateConnection();
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => Inner.CreateConnectionStringBuilder();
        public override DbParameter CreateParameter() => Inner.CreateParameter();

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(DbProviderServices))
                return ProviderServices.Instance;
            return ((IServiceProvider)Inner).GetService(serviceType);
        }
    }

    internal sealed class ProviderServices : DbProviderServices
    {
        public static readonly ProviderServices Instance = new ProviderServices();

        private readonly DbProviderServices _inner =
            (DbProviderServices)((IServiceProvider)Linq.SQLiteProviderFactory.Instance).GetService(typeof(DbProviderServices));

        /// <summary>
        /// Queries are System.Data.SQLite.Linq's; inserts, updates and deletes are written here, since its
        /// writer takes no Edm.Time values.
        /// </summary>
        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var inner = commandTree is DbModificationCommandTree modification
                ? CreateCommandDefinition(ModificationSql.Command(modification))
                : _inner.CreateCommandDefinition(((ProviderManifest)providerManifest).Inner, commandTree);
            return new CommandDefinition(inner, ResultTypes(commandTree));
        }

        protected override string GetDbProviderManifestToken(DbConnection connection) => _inner.GetProviderManifestToken(connection);

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) =>
            new ProviderManifest(_inner.GetProviderManifest(manifestToken));

        /// <summary>
        /// The CLR types of the result columns in their order: a store query returns flat rows of primitives.
        /// </summary>
        private static Type[] ResultTypes(DbCommandTree tree)
        {
            TypeUsage result = null;
            if (tree is DbQueryCommandTree query)
                result = ((CollectionType)query.Query.ResultType.EdmType).TypeUsage;
            else if (tree is DbInsertCommandTree insert && insert.Returning != null)
                result = insert.Returning.ResultType;
            else if (tree is DbUpdateCommandTree update && update.Returning != null)
                result = update.Returning.ResultType;
            var row = result?.EdmType as RowType;
            if (row == null)
                return new Type[0];
            return row.Properties.Select(p => p.TypeUsage.EdmType.Name == "time" ? typeof(TimeSpan) : (p.TypeUsage.EdmType as PrimitiveType)?.ClrEquivalentType).ToArray();
        }
    }

    /// <summary>
    /// SQLite SQL for EF's insert, update and delete trees, their values as parameters. An insert that
    /// returns values (the generated key) reads them back from the row it made.
    /// </summary>
    internal static class ModificationSql
    {
        public static DbCommand Command(DbModificationCommandTree tree)
        {
            var command = Linq.SQLiteProviderFactory.Instance.CreateCommand();
            // EF's SQL Server generator writes the schema (or container) and the store table name
            // from the set's metadata, or uses its defining query. Here only the entity set's name
            // goes in brackets.
            var table = "[" + ((DbScanExpression)tree.Target.Expression).Target.Name + "]";
            string sql;
            if (tree is DbInsertCommandTree insert)
            {
                var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
                sql = clauses.Count == 0
                    ? "INSERT INTO " + table + " DEFAULT VALUES"
                    : "INSERT INTO " + table + " (" + string.Join(", ", clauses.Select(c => Sql(c.Property, command))) +
                      ") VALUES (" + string.Join(", ", clauses.Select(c => Sql(c.Value, command))) + ")";
                // EF's SQL Server generator reads the new row back by its key and
                // scope_identity(). Here the row is found by SQLite's rowid of the last insert on
                // the connection.
                if (insert.Returning != null)
                    sql += "; SELECT " + Sql(insert.Returning, command) + " FROM " + table + " WHERE rowid = last_insert_rowid()";
            }
            else if (tree is DbUpdateCommandTree update)
            {
                var clauses = update.SetClauses.Cast<DbSetClause>().ToList();
                var where = Sql(update.Predicate, command);
                // With no set clauses, SQL Server's generator assigns a dummy variable. Here the
                // predicate's first column is set to itself: for "([Id] = @p0)" the first ']' is
                // at index 4, so Substring(1, 4) gives "[Id]" and the clause is "[Id] = [Id]".
                var set = clauses.Count == 0
                    ? where.Substring(1, where.IndexOf(']')) + " = " + where.Substring(1, where.IndexOf(']'))
                    : string.Join(", ", clauses.Select(c => Sql(c.Property, command) + " = " + Sql(c.Value, command)));
                sql = "UPDATE " + table + " SET " + set + " WHERE " + where;
                if (update.Returning != null)
                    sql += "; SELECT " + Sql(update.Returning, command) + " FROM " + table + " WHERE " + where;
            }
            else
            {
                sql = "DELETE FROM " + table + " WHERE " + Sql(((DbDeleteCommandTree)tree).Predicate, command);
            }
            command.CommandText = sql;
            return command;
        }

        private static string Sql(DbExpression e, DbCommand command)
        {
            switch (e)
            {
                case DbPropertyExpression property:
                    return "[" + property.Property.Name + "]";
                case DbConstantExpression constant:
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + command.Parameters.Count;
                    parameter.DbType = DbTypes[((PrimitiveType)constant.ResultType.EdmType).PrimitiveTypeKind];
                    // SQL Server sends a TimeSpan as a time parameter. Here it goes as its ticks,
                    // typed Int64 by the table below, to match the bigint columns.
                    parameter.Value = constant.Value is TimeSpan time ? time.Ticks : constant.Value;
                    command.Parameters.Add(parameter);
                    return parameter.ParameterName;
                case DbNullExpression _:
                    return "NULL";
                case DbIsNullExpression isNull:
                    return "(" + Sql(isNull.Argument, command) + " IS NULL)";
                case DbNotExpression not:
                    return "(NOT " + Sql(not.Argument, command) + ")";
                case DbAndExpression and:
                    return "(" + Sql(and.Left, command) + " AND " + Sql(and.Right, command) + ")";
                case DbOrExpression or:
                    return "(" + Sql(or.Left, command) + " OR " + Sql(or.Right, command) + ")";
                // Only equality comparisons are written here. Any other comparison, function or
                // cast reaches the exception below, where EF's own generators translate them.
                case DbComparisonExpression comparison when comparison.ExpressionKind == DbExpressionKind.Equals:
                    return "(" + Sql(comparison.Left, command) + " = " + Sql(comparison.Right, command) + ")";
                case DbNewInstanceExpression row:
                    return string.Join(", ", row.Arguments.Select(a => Sql(a, command)));
                default:
                    throw new NotSupportedException("Expression " + e.ExpressionKind + " in an insert, update or delete");
            }
        }

        private static readonly Dictionary<PrimitiveTypeKind, DbType> DbTypes = new Dictionary<PrimitiveTypeKind, DbType>
        {
            { PrimitiveTypeKind.Binary, DbType.Binary }, { PrimitiveTypeKind.Boolean, DbType.Boolean }, { PrimitiveTypeKind.Byte, DbType.Byte },
            { PrimitiveTypeKind.DateTime, DbType.DateTime }, { PrimitiveTypeKind.Decimal, DbType.Decimal }, { PrimitiveTypeKind.Double, DbType.Double },
            { PrimitiveTypeKind.Guid, DbType.Guid }, { PrimitiveTypeKind.Single, DbType.Single }, { PrimitiveTypeKind.Int16, DbType.Int16 },
            { PrimitiveTypeKind.Int32, DbType.Int32 }, { PrimitiveTypeKind.Int64, DbType.Int64 }, { PrimitiveTypeKind.String, DbType.String },
            { PrimitiveTypeKind.Time, DbType.Int64 },
        };
    }

    /// <summary>
    /// SQLite's store types from System.Data.SQLite.Linq, and "time" (ticks) for Edm.Time.
    /// </summary>
    internal sealed class ProviderManifest : DbXmlEnabledProviderManifest
    {
        public readonly DbProviderManifest Inner;

        public ProviderManifest(DbProviderManifest inner) : base(ManifestWithTime())
        {
            Inner = inner;
        }

        private static XmlReader ManifestWithTime()
        {
            var assembly = typeof(Linq.SQLiteProviderFactory).Assembly;
            XDocument manifest;
            using (var stream = assembly.GetManifestResourceStream("System.Data.SQLite.SQLiteProviderServices.ProviderManifest.xml"))
                manifest = XDocument.Load(stream);
            var types = manifest.Root.Elements().First(e => e.Name.LocalName == "Types");
            types.Add(new XElement(types.Name.Namespace + "Type", new XAttribute("Name", "time"), new XAttribute("PrimitiveTypeKind", "Int64")));
            return manifest.CreateReader();
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            if (storeType.EdmType.Name == "time")
                return TypeUsage.CreateTimeTypeUsage(PrimitiveType.GetEdmPrimitiveType(PrimitiveTypeKind.Time), null);
            return Inner.GetEdmType(storeType);
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            if (((PrimitiveType)edmType.EdmType).PrimitiveTypeKind == PrimitiveTypeKind.Time)
                return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType["time"]);
            return Inner.GetStoreType(edmType);
        }

        protected override XmlReader GetDbInformation(string informationType) => Inner.GetInformation(informationType);
    }

    internal sealed class CommandDefinition : DbCommandDefinition
    {
        private readonly DbCommandDefinition _inner;
        private readonly Type[] _resultTypes;

        public CommandDefinition(DbCommandDefinition inner, Type[] resultTypes)
        {
            _inner = inner;
            _resultTypes = resultTypes;
        }

        public override DbCommand CreateCommand() => new Command(_inner.CreateCommand(), _resultTypes);
    }

    /// <summary>
    /// The SQLite command, with TimeSpan parameters sent as ticks and its reader converting the results.
    /// </summary>
    internal sealed class Command : DbCommand
    {
        private readonly DbCommand _inner;
        private readonly Type[] _resultTypes;

        public Command(DbCommand inner, Type[] resultTypes)
        {
            _inner = inner;
            _resultTypes = resultTypes;
        }

        public override string CommandText { get => _inner.CommandText; set => _inner.CommandText = value; }
        public override int CommandTimeout { get => _inner.CommandTimeout; set => _inner.CommandTimeout = value; }
        public override CommandType CommandType { get => _inner.CommandType; set => _inner.CommandType = value; }
        public override bool DesignTimeVisible { get => _inner.DesignTimeVisible; set => _inner.DesignTimeVisible = value; }
        public override UpdateRowSource UpdatedRowSource { get => _inner.UpdatedRowSource; set => _inner.UpdatedRowSource = value; }
        protected override DbConnection DbConnection { get => _inner.Connection; set => _inner.Connection = value; }
        protected override DbParameterCollection DbParameterCollection => _inner.Parameters;
        protected override DbTransaction DbTransaction { get => _inner.Transaction; set => _inner.Transaction = value; }

        public override void Cancel() => _inner.Cancel();
        public override void Prepare() => _inner.Prepare();
        protected override DbParameter CreateDbParameter() => _inner.CreateParameter();

        public override int ExecuteNonQuery()
        {
            TicksForTimeSpans();
            return _inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            TicksForTimeSpans();
            return _inner.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            TicksForTimeSpans();
            return new DataReader(_inner.ExecuteReader(behavior), _resultTypes);
        }

        /// <summary>
        /// TimeSpan values go as ticks, and Guids as Guids (stored as blobs), as the inserts and updates store them.
        /// </summary>
        private void TicksForTimeSpans()
        {
            foreach (DbParameter parameter in _inner.Parameters)
            {
                if (parameter.Value is TimeSpan time)
                {
                    parameter.DbType = DbType.Int64;
                    parameter.Value = time.Ticks;
                }
                else if (parameter.Value is Guid)
                {
                    parameter.DbType = DbType.Guid;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// SQLite's reader, giving each column as the CLR type of the command's result row: ticks become
    /// TimeSpan, blobs Guids where SQLite no longer knows the column (in a union), integers the width EF expects.
    /// </summary>
    internal sealed class DataReader : DbDataReader
    {
        private readonly DbDataReader _inner;
        private readonly Type[] _types;

        public DataReader(DbDataReader inner, Type[] types)
        {
            _inner = inner;
            _types = types;
        }

        public override object GetValue(int ordinal)
        {
            var value = _inner.GetValue(ordinal);
            var type = ordinal < _types.Length ? _types[ordinal] : null;
            if (type == null || value == null || value is DBNull || type.IsInstanceOfType(value))
                return value;
            if (type == typeof(TimeSpan))
                return TimeSpan.FromTicks(Convert.ToInt64(value));
            if (type == typeof(Guid) && value is byte[] bytes)
                return new Guid(bytes);
            return Convert.ChangeType(value, type);
        }

        public override int GetValues(object[] values)
        {
            var count = Math.Min(values.Length, FieldCount);
            for (var i = 0; i < count; i++)
                values[i] = GetValue(i);
            return count;
        }

        public override Type GetFieldType(int ordinal) =>
            ordinal < _types.Length && _types[ordinal] != null ? _types[ordinal] : _inner.GetFieldType(ordinal);

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(GetValue(ordinal));
        public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal));
        public override char GetChar(int ordinal) => Convert.ToChar(GetValue(ordinal));
        public override DateTime GetDateTime(int ordinal) => Convert.ToDateTime(GetValue(ordinal));
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal));
        public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal));
        public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal));
        public override Guid GetGuid(int ordinal) => (Guid)GetValue(ordinal);
        public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal));
        public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal));
        public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal));
        public override string GetString(int ordinal) => (string)GetValue(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => _inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => _inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override string GetDataTypeName(int ordinal) => _inner.GetDataTypeName(ordinal);
        public override string GetName(int ordinal) => _inner.GetName(ordinal);
        public override int GetOrdinal(string name) => _inner.GetOrdinal(name);
        public override bool IsDBNull(int ordinal) => _inner.IsDBNull(ordinal);
        public override int FieldCount => _inner.FieldCount;
        public override bool HasRows => _inner.HasRows;
        public override bool IsClosed => _inner.IsClosed;
        public override int RecordsAffected => _inner.RecordsAffected;
        public override int Depth => _inner.Depth;
        public override bool NextResult() => _inner.NextResult();
        public override bool Read() => _inner.Read();
        public override void Close() => _inner.Close();
        public override DataTable GetSchemaTable() => _inner.GetSchemaTable();
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
