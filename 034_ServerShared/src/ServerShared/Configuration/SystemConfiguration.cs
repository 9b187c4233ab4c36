/*
 * Stores system-wide timing and fingerprint-format values in the shared server settings helper. A
 * default is written into any missing key before that key is read and parsed.
 */
using SolnoRia;
using ServerShared.Extensions;

namespace ServerShared.Configuration
{
    public static class SystemConfiguration
    {
        private static SettingsHelper _settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);

        /// <summary>
        /// Defaults to 5 seconds. int.Parse throws if the stored text is not an integer.
        /// </summary>
        public static int TimerEventIntervalSeconds
        {
            set { _settingsHelper.ChangeSetting("TimerEventIntervalSeconds", value); }
            get
            {
                if (_settingsHelper.GetSetting("TimerEventIntervalSeconds") == null)
                    _settingsHelper.ChangeSetting("TimerEventIntervalSeconds", 5);

                return int.Parse(_settingsHelper.GetSetting("TimerEventIntervalSeconds"));
            }
        }

        /// <summary>
        /// The property shares its type's name, so FingerprintDataFormat.Array below resolves to
        /// the enum member. Stored text that cannot be parsed falls back to Array.
        /// </summary>
        public static FingerprintDataFormat FingerprintDataFormat
        {
            set { _settingsHelper.ChangeSetting("FingerprintDataFormat", value); }
            get
            {
                if (_settingsHelper.GetSetting("FingerprintDataFormat") == null)
                    _settingsHelper.ChangeSetting("FingerprintDataFormat", FingerprintDataFormat.Array);

                return _settingsHelper.GetSetting("FingerprintDataFormat").CastEnumerationValue(FingerprintDataFormat.Array);
            }
        }

    }
}
