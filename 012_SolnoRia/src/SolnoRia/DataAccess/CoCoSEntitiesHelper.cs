using System;
using System.Data;
using System.Data.EntityClient;
using System.Data.Sql;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using NLog;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// The server's database: the entity connection string in the server settings ("ConnectionString"),
    /// its state, its creation and its version. SQL Server is reached by DatabaseSettings; the default
    /// is the SQLite file Dalvator_CoCoS.db beside the server settings.
    /// </summary>
    public class CoCoSEntitiesHelper
    {
        public const string DB_VERSION = "1.0";

        private const string DatabaseName = "Dalvator_CoCoS";
        // The model's assembly by name: for res://*/ EF asks whether it runs in ASP.NET, and under Mono that
        // replaces the program's configuration (its WCF services among it) with System.Web's.
        private const string Metadata = "res://SolnoRia.DataAccess/CoCoSModel.csdl|res://SolnoRia.DataAccess/{0}|res://SolnoRia.DataAccess/CoCoSModel.msl";
        private static readonly TimeSpan TrackingInterval = TimeSpan.FromSeconds(10);
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly SettingsHelper _settings = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);
        private readonly Action<DatabaseState> _stateChanged;
        private DatabaseSettings _databaseSettings;
        private DatabaseState? _currentState;

        public CoCoSEntitiesHelper()
        {
        }

        /// <summary>
        /// stateChanged is called with each new state that StartDBStateTrackingThread sees.
        /// </summary>
        public CoCoSEntitiesHelper(Action<DatabaseState> stateChanged)
        {
            _stateChanged = stateChanged;
        }

        public static string DefaultConnectionString
        {
            get
            {
                return new EntityConnectionStringBuilder
                {
                    Metadata = string.Format(Metadata, "CoCoSModel.SQLite.ssdl"),
                    Provider = "CoCoS.SQLite",
                    ProviderConnectionString = "data source=" + Path.Combine(SettingsHelper.CONFIGFILEFOLDER, DatabaseName + ".db")
                }.ConnectionString;
            }
        }

        private string ConnectionString
        {
            get { return _settings.GetSetting("ConnectionString") ?? DefaultConnectionString; }
        }

        /// <summary>
        /// The SQL Server the server uses; setting it stores the connection string to its database.
        /// </summary>
        public DatabaseSettings DatabaseSettings
        {
            get { return _databaseSettings ?? (_databaseSettings = ReadDatabaseSettings()); }
            set
            {
                _databaseSettings = value;
                var windows = value.AuthenticationMode == DatabaseAuthenticationMode.WINDOWS;
                var store = new SqlConnectionStringBuilder
                {
                    DataSource = value.ServerName,
                    InitialCatalog = DatabaseName,
                    IntegratedSecurity = windows,
                    MultipleActiveResultSets = true
                };
                if (!windows)
                {
                    store.UserID = value.Login ?? "";
                    store.Password = value.Password ?? "";
                }
                _settings.ChangeSetting("ConnectionString", new EntityConnectionStringBuilder
                {
                    Metadata = string.Format(Metadata, "CoCoSModel.ssdl"),
                    Provider = "System.Data.SqlClient",
                    ProviderConnectionString = store.ConnectionString
                }.ConnectionString);
            }
        }

        private DatabaseSettings ReadDatabaseSettings()
        {
            var entity = new EntityConnectionStringBuilder(ConnectionString);
            var settings = new DatabaseSettings { CoCoSDBVersion = ReadVersion() };
            if (entity.Provider == "System.Data.SqlClient")
            {
                var store = new SqlConnectionStringBuilder(entity.ProviderConnectionString);
                settings.ServerName = store.DataSource;
                settings.AuthenticationMode = store.IntegratedSecurity ? DatabaseAuthenticationMode.WINDOWS : DatabaseAuthenticationMode.SQLSERVER;
                settings.Login = store.UserID;
                settings.Password = store.Password;
            }
            else
            {
                var store = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = entity.ProviderConnectionString };
                settings.ServerName = store["data source"] as string;
            }
            return settings;
        }

        public void CopyDefaultConnectionStringToSettings()
        {
            _settings.ChangeSetting("ConnectionString", DefaultConnectionString);
        }

        private static bool IsSqlServer(CoCoSEntities context)
        {
            return ((EntityConnection)context.Connection).StoreConnection is SqlConnection;
        }

        /// <summary>
        /// OK when the database answers, NOT_EXISTING when only its server does (no database yet),
        /// ERROR when the server cannot be reached.
        /// </summary>
        public DatabaseState CheckIfDatabaseExists()
        {
            using (var context = new CoCoSEntities(ConnectionString))
            {
                try
                {
                    context.DatabaseInfoSet.FirstOrDefault();
                    return DatabaseState.OK;
                }
                catch (Exception x)
                {
                    logger.Info("Database not accessible: " + x.Message);
                    return !IsSqlServer(context) || context.GetPermissions().Length > 0 ? DatabaseState.NOT_EXISTING : DatabaseState.ERROR;
                }
            }
        }

        /// <summary>
        /// Whether the login of the settings may create the database.
        /// </summary>
        public bool CheckIfDatabaseSettingsAreOK()
        {
            using (var context = new CoCoSEntities(ConnectionString))
                return !IsSqlServer(context) || context.GetPermissions().Contains("CREATE ANY DATABASE");
        }

        /// <summary>
        /// Creates the database with its tables (SQL Server: the database and the script EF makes from
        /// the model; SQLite: the embedded script CoCoS.SQLite.sql) and stamps it with DB_VERSION.
        /// </summary>
        public bool CreateNewDatabase()
        {
            try
            {
                using (var context = new CoCoSEntities(ConnectionString))
                {
                    if (IsSqlServer(context))
                    {
                        context.CreateDatabase();
                        if (!context.ExecuteSql(context.CreateDatabaseScript()))
                            return false;
                    }
                    else
                    {
                        string script;
                        using (var reader = new StreamReader(typeof(CoCoSEntities).Assembly.GetManifestResourceStream("CoCoS.SQLite.sql")))
                            script = reader.ReadToEnd();
                        var connection = ((EntityConnection)context.Connection).StoreConnection;
                        connection.Open();
                        using (var command = connection.CreateCommand())
                        {
                            command.CommandText = script;
                            command.ExecuteNonQuery();
                        }
                        connection.Close();
                    }
                    context.DatabaseInfoSet.AddObject(new DatabaseInfo { Version = DB_VERSION, VersionInfo = "Version " + DB_VERSION });
                    context.SaveChanges();
                    return true;
                }
            }
            catch (Exception x)
            {
                logger.Error(x, "Creating the database failed: " + x.Message);
                return false;
            }
        }

        public DatabaseState TestConnection()
        {
            try
            {
                using (var context = new CoCoSEntities(ConnectionString))
                    context.DatabaseInfoSet.FirstOrDefault();
                return DatabaseState.OK;
            }
            catch (Exception x)
            {
                logger.Warn("Database not accessible: " + x.Message);
                return DatabaseState.ERROR;
            }
        }

        private string ReadVersion()
        {
            try
            {
                using (var context = new CoCoSEntities(ConnectionString))
                    return context.DatabaseInfoSet.Select(i => i.Version).FirstOrDefault();
            }
            catch (Exception x)
            {
                logger.Warn("Database version not readable: " + x.Message);
                return null;
            }
        }

        /// <summary>
        /// True when the database is at DB_VERSION; no update scripts from other versions exist.
        /// </summary>
        public bool UpdateDatabaseToCurrentVersion()
        {
            var version = ReadVersion();
            if (version == DB_VERSION)
                return true;
            logger.Error("No update of the database from version {0} to {1}", version, DB_VERSION);
            return false;
        }

        /// <summary>
        /// The SQL Servers that answer on the network.
        /// </summary>
        public DatabaseServer[] FindDatabaseServers()
        {
            try
            {
                return SqlDataSourceEnumerator.Instance.GetDataSources().Rows.Cast<DataRow>().Select(row => new DatabaseServer
                {
                    Name = row["ServerName"] as string,
                    Address = row["InstanceName"] is string instance && instance != "" ? row["ServerName"] + "\\" + instance : row["ServerName"] as string,
                    Version = row["Version"] as string ?? ""
                }).ToArray();
            }
            catch (Exception x)
            {
                logger.Warn("Looking for database servers failed: " + x.Message);
                return new DatabaseServer[0];
            }
        }

        /// <summary>
        /// Tests the connection every TrackingInterval on a background thread and reports each change.
        /// </summary>
        public void StartDBStateTrackingThread()
        {
            new Thread(() =>
            {
                while (true)
                {
                    var state = TestConnection();
                    if (state != _currentState)
                    {
                        _currentState = state;
                        _stateChanged?.Invoke(state);
                    }
                    Thread.Sleep(TrackingInterval);
                }
            }) { IsBackground = true, Name = "Database state tracking" }.Start();
        }

        public DatabaseState getCurrentDatabaseState()
        {
            return _currentState ?? TestConnection();
        }
    }
}
