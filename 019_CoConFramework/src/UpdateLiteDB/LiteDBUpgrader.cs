/*
 * Applies LiteDB upgrade steps and records in a separate version database how far each database
 * has been upgraded. Steps run in ascending Version order. A step runs only when its version is
 * higher than the one stored for its database, and afterwards that version is saved. Nothing runs
 * when the version database has no app setting, and any exception ends the whole pass with a log
 * entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using CoCon.Framework.Configuration;
using Common.Logging;
using Configuration;
using LiteDB;

namespace CoCon.Framework.UpdateLiteDB
{
    public class LiteDBVersion
    {
        [BsonId]
        public string Name { get; set; }
        public string Version { get; set; }

        public LiteDBVersion()
        { }
    }

    public class LiteDBUpgrader
    {
        private static readonly string versionDB = "LiteDB.Version";

        public static void UpdateLiteDB(IContainer container, ILog log)
        {
            try
            {
                using (var scope = container.BeginLifetimeScope())
                {
                    var configurationProvider = scope.Resolve<IConfigurationProvider>();                   
                    var versionSetting = configurationProvider.GetAppSetting(versionDB);
                    if (versionSetting == null)
                        return;
                    var versionDatabasePath = configurationProvider.GetDatabaseFilePath(versionDB);
                    var databaseVersion = new LiteDatabase(new ConnectionString(versionDatabasePath) { Connection = ConnectionType.Shared });
                    var collectionDatabase = databaseVersion.GetCollection<LiteDBVersion>("version");
                    var list = scope.Resolve<IEnumerable<IUpdateLiteDB>>();
                    // Sorting by version lets several steps for one database run in sequence, each
                    // seeing the version the previous step stored.
                    foreach (IUpdateLiteDB item in list.OrderBy(x => x.Version))
                    {
                        // Records are keyed by this setting's value, not by the step's Name.
                        var database = configurationProvider.GetAppSetting(item.Name).Value;
                        var databasePath = configurationProvider.GetDatabaseFilePath(item.Name);
                        // A missing database file is recorded as already at this step's version,
                        // so this step is skipped for it on later runs.
                        if (!File.Exists(databasePath))
                        {
                            collectionDatabase.Upsert(new LiteDBVersion() { Name = database, Version = item.Version.ToString() });
                            continue;
                        }
                        {
                            var update = collectionDatabase.FindOne(x => x.Name == database);
                            if (update == null)
                                update = new LiteDBVersion() { Name = database, Version = "0.0.0" };

                            var versionCurent = new Version(update.Version);
                            if (item.Version > versionCurent)
                            {
                                item.UpdateLiteDB();
                                update.Version = item.Version.ToString();
                                collectionDatabase.Upsert(update);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Update database failed" + ex.Message);
            }
        }
    }
}
