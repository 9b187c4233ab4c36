// Stand-in for SQL Server: the CoCoS database in a SQLite file. EF4 (System.Data.Entity) reaches SQLite through
// System.Data.SQLite.Linq, whose provider has no store type for Edm.Time; this provider (invariant name
// CoCoS.SQLite, named by CoCoSModel.SQLite.ssdl) adds the store type "time", keeps TimeSpan values as ticks
// (the schema's bigint columns) and hands back each result column as the CLR type that EF expects.
using System;
using System.Collections;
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

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var inner = _inner.CreateCommandDefinition(((ProviderManifest)providerManifest).Inner, commandTree);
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
            return row.Properties.Select(p => (p.TypeUsage.EdmType as PrimitiveType)?.ClrEquivalentType).ToArray();
        }
    }

    /// <summary>
    /// SQLite's store types from System.Data.SQLite.Linq, and "time" for Edm.Time.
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
            var ns = types.Name.Namespace;
            types.Add(new XElement(ns + "Type", new XAttribute("Name", "time"), new XAttribute("PrimitiveTypeKind", "Time"),
                new XElement(ns + "FacetDescriptions", new XElement(ns + "Precision", new XAttribute("DefaultValue", "7"), new XAttribute("Constant", "true")))));
            return manifest.CreateReader();
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            if (storeType.EdmType.Name == "time")
                return TypeUsage.CreateTimeTypeUsage(PrimitiveType.GetEdmPrimitiveType(PrimitiveTypeKind.Time), 7);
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

        private void TicksForTimeSpans()
        {
            foreach (DbParameter parameter in _inner.Parameters)
            {
                if (parameter.Value is TimeSpan time)
                {
                    parameter.DbType = DbType.Int64;
                    parameter.Value = time.Ticks;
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
    /// TimeSpan, and integers the width EF expects.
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
