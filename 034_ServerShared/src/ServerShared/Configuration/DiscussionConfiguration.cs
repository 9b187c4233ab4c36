/*
 * Stores one flag, whether the microphone switches off when a badge is removed, in the shared
 * server settings helper. A missing key is seeded with false. bool.Parse throws FormatException
 * when the stored text is neither true nor false in any case.
 */
using SolnoRia;

namespace ServerShared.Configuration
{
    public class DiscussionConfiguration
    {
        private static SettingsHelper _settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);

        public static bool SwitchOffMicWhenBadgeRemoved
        {
            set { _settingsHelper.ChangeSetting("SwitchOffMicWhenBadgeRemoved", value); }
            get
            {
                if (_settingsHelper.GetSetting("SwitchOffMicWhenBadgeRemoved") == null)
                {
                    _settingsHelper.ChangeSetting("SwitchOffMicWhenBadgeRemoved", false);
                }

                return bool.Parse(_settingsHelper.GetSetting("SwitchOffMicWhenBadgeRemoved"));
            }
        }
    }
}
