namespace CoCon.InterpreterApplication.Properties
{
    using System.Configuration;

    /// <summary>
    /// The interpreter application's settings: the configuration screen's panels (per user) and
    /// the password that locks a configuration, as the audio application has it.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowDeskConfigurations
        {
            get { return (bool)this["ShowDeskConfigurations"]; }
            set { this["ShowDeskConfigurations"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowConfigurationProperties
        {
            get { return (bool)this["ShowConfigurationProperties"]; }
            set { this["ShowConfigurationProperties"] = value; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("<locked-config-password>")]
        public string LockedConfigPassword => (string)this["LockedConfigPassword"];
    }
}
