using System;
using System.Data;
using System.Data.EntityClient;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// The server's view of its database: the settings inside the entity connection string of the server settings
    /// ("ConnectionString"), the database's current state, and a tracking thread that reports the state every
    /// five seconds.
    /// </summary>
    public class CoCoSEntitiesHelper
    {
        private const string ConnectionStringSetting = "ConnectionString";
        private readonly Action<DatabaseState> _stateChanged;
        private Thread _trackingThread;

        public CoCoSEntitiesHelper(Action<DatabaseState> stateChanged)
        {
            _stateChanged = stateChanged;
        }

        public DatabaseSettings DatabaseSettings
        {
            get
            {
                var store = new SqlConnectionStringBuilder(EntityConnectionString().ProviderConnectionString);
                return new DatabaseSettings
                {
                    ServerName = store.DataSource,
                    AuthenticationMode = store.IntegratedSecurity ? DatabaseAuthenticationMode.WINDOWS : DatabaseAuthenticationMode.SQLSERVER,
                    Login = store.UserID,
                    Password = store.Password
                };
            }
            set
            {
                var entity = EntityConnectionString();
                var store = new SqlConnectionStringBuilder(entity.ProviderConnectionString) { DataSource = value.ServerName };
                store.IntegratedSecurity = value.AuthenticationMode == DatabaseAuthenticationMode.WINDOWS
                                           || value.AuthenticationMode == DatabaseAuthenticationMode.Windows;
                store.UserID = store.IntegratedSecurity ? "" : value.Login ?? "";
                store.Password = store.IntegratedSecurity ? "" : value.Password ?? "";
                entity.ProviderConnectionString = store.ConnectionString;
                SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).ChangeSetting(ConnectionStringSetting, entity.ConnectionString);
            }
        }

        public DatabaseState getCurrentDatabaseState()
        {
            try
            {
                using (var entities = new CoCoSEntities())
                {
                    entities.Connection.Open();
                    return DatabaseState.DB_ACCESSIBLE;
                }
            }
            catch (Exception)
            {
                return DatabaseState.ERROR;
            }
        }

        public void StartDBStateTrackingThread()
        {
            if (_trackingThread != null)
                return;
            _trackingThread = new Thread(() =>
            {
                while (true)
                {
                    _stateChanged?.Invoke(getCurrentDatabaseState());
                    Thread.Sleep(5000);
                }
            }) { IsBackground = true, Name = "EntitiesHelper" };
            _trackingThread.Start();
        }

        /// <summary>
        /// The SQL Server instances that answer on the network.
        /// </summary>
        public DatabaseServer[] FindDatabaseServers()
        {
            var table = SqlDataSourceEnumerator.Instance.GetDataSources();
            return table.Rows.Cast<DataRow>().Select(row => new DatabaseServer
            {
                Name = row["InstanceName"] is string instance && instance.Length > 0
                    ? row["ServerName"] + "\\" + instance
                    : row["ServerName"].ToString(),
                Address = row["ServerName"].ToString(),
                Version = row["Version"].ToString()
            }).ToArray();
        }

        private static EntityConnectionStringBuilder EntityConnectionString()
        {
            return new EntityConnectionStringBuilder(
                SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).GetSetting(ConnectionStringSetting) ?? "");
        }
    }
}
