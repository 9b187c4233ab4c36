using System;
using System.Configuration;
using System.Globalization;
using System.IO;

namespace Configuration
{
    /// <summary>
    /// One app setting, as read from the program's configuration file.
    /// </summary>
    public class AppSetting
    {
        public AppSetting(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }

        public string Value { get; }

        public int AsInt32()
        {
            return int.Parse(Value, CultureInfo.InvariantCulture);
        }
    }

    public interface IConfigurationProvider
    {
        /// <summary>
        /// The setting, or null when the configuration file does not have the key.
        /// </summary>
        AppSetting GetAppSetting(string key);

        /// <summary>
        /// The database file the setting names, relative to the program's folder.
        /// </summary>
        string GetDatabaseFilePath(string key);
    }

    /// <summary>
    /// Reads the appSettings of the program's configuration file.
    /// </summary>
    public class DefaultConfigurationProvider : IConfigurationProvider
    {
        public AppSetting GetAppSetting(string key)
        {
            var value = ConfigurationManager.AppSettings[key];
            return value == null ? null : new AppSetting(key, value);
        }

        public string GetDatabaseFilePath(string key)
        {
            var setting = GetAppSetting(key);
            return setting == null ? null : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, setting.Value);
        }
    }
}
