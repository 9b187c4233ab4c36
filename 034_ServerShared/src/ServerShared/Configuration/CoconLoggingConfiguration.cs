/*
 * Exposes the server and Unicos logging levels as static properties backed by the shared server
 * settings helper. Each getter first writes a default into a missing key, then reads the key again
 * and parses the text as an enum. Each setter writes its value straight through.
 */
using SolnoRia;
using ServerShared.Extensions;

namespace ServerShared.Configuration
{
    /// <summary>
    /// Configuration for Server and Unicos logging level.
    /// </summary>
    public static class CoconLoggingConfiguration
    {
        /// <summary>
        /// Settings helper reader.
        /// </summary>
        private static SettingsHelper _settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);

        /// <summary>
        /// Current server logging level.
        /// </summary>
        public static ServerLoggingLevel CurrentServerLoggingLevel
        {
            set { _settingsHelper.ChangeSetting("ServerLoggingLevel", value); }
            get
            {
                if (_settingsHelper.GetSetting("ServerLoggingLevel") == null)
                {
                    _settingsHelper.ChangeSetting("ServerLoggingLevel", ServerLoggingLevel.Standard);
                }

                // Parsing ignores case, so stored text "standard" still matches. Text that
                // Enum.TryParse rejects, including null, yields Standard instead of throwing.
                return _settingsHelper.GetSetting("ServerLoggingLevel").CastEnumerationValue(ServerLoggingLevel.Standard);
            }
        }

        /// <summary>
        /// Current Unicos logging level.
        /// </summary>
        public static UnicosLoggingLevel CurrentUnicosLoggingLevel
        {
            set { _settingsHelper.ChangeSetting("UnicosLoggingLevel", value); }
            get
            {
                if (_settingsHelper.GetSetting("UnicosLoggingLevel") == null)
                {
                    // Seeding the key here means the read below normally finds a value rather than
                    // null.
                    _settingsHelper.ChangeSetting("UnicosLoggingLevel", UnicosLoggingLevel.Public);
                }

                // Text that cannot be parsed falls back to Public, the same value used to seed a
                // missing key.
                return _settingsHelper.GetSetting("UnicosLoggingLevel").CastEnumerationValue(UnicosLoggingLevel.Public);
            }
        }
    }
}
