/*
 * Keeps one on/off flag per screen, each stored under its own key in the shared server settings
 * helper. Every getter works the same way: if the key is missing, it writes a default, then reads
 * the key again and passes it through bool.Parse, which throws FormatException on text other than
 * true or false. Every screen defaults to enabled except the message screen, which defaults to
 * disabled. Setters write straight through, with no caching. By name, the twelve flags line up
 * with the CoConScreen members other than None and All.
 */
using SolnoRia;

namespace ServerShared.Configuration
{
    public static class ScreenConfiguration
    {
        /// <summary>
        /// Readonly, so this helper reference cannot be replaced after the type is initialized.
        /// </summary>
        private static readonly SettingsHelper _settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);

        /// <summary>
        /// Video is enabled by default. Its key text matches the CoConScreen member Video.
        /// </summary>
        public static bool VideoSetting
        {
            set { _settingsHelper.ChangeSetting("Video", value); }
            get
            {
                if (_settingsHelper.GetSetting("Video") == null)
                {
                    _settingsHelper.ChangeSetting("Video", true);
                }

                return bool.Parse(_settingsHelper.GetSetting("Video"));
            }
        }

        /// <summary>
        /// This is the only flag whose key, IsMessageEnabled, differs from its screen name, and the
        /// only one that defaults to false. A search for "Messages" will not find the stored key.
        /// </summary>
        public static bool MessageScreenSetting
        {
            set { _settingsHelper.ChangeSetting("IsMessageEnabled", value); }
            get
            {
                if (_settingsHelper.GetSetting("IsMessageEnabled") == null)
                {
                    _settingsHelper.ChangeSetting("IsMessageEnabled", false);
                }

                return bool.Parse(_settingsHelper.GetSetting("IsMessageEnabled"));
            }
        }

        /// <summary>
        /// Discussion is enabled by default. A stored "FALSE" parses to false, because bool.Parse
        /// ignores case.
        /// </summary>
        public static bool DiscussionSetting
        {
            set { _settingsHelper.ChangeSetting("Discussion", value); }
            get
            {
                if (_settingsHelper.GetSetting("Discussion") == null)
                {
                    _settingsHelper.ChangeSetting("Discussion", true);
                }

                return bool.Parse(_settingsHelper.GetSetting("Discussion"));
            }
        }

        /// <summary>
        /// Home is enabled by default and is read from the helper on every get, so a value set
        /// elsewhere shows up on the next read.
        /// </summary>
        public static bool HomeSetting
        {
            set { _settingsHelper.ChangeSetting("Home", value); }
            get
            {
                if (_settingsHelper.GetSetting("Home") == null)
                {
                    _settingsHelper.ChangeSetting("Home", true);
                }

                return bool.Parse(_settingsHelper.GetSetting("Home"));
            }
        }

        /// <summary>
        /// Delegates is enabled by default. Its key matches the property name without the Setting
        /// suffix.
        /// </summary>
        public static bool DelegatesSetting
        {
            set { _settingsHelper.ChangeSetting("Delegates", value); }
            get
            {
                if (_settingsHelper.GetSetting("Delegates") == null)
                {
                    _settingsHelper.ChangeSetting("Delegates", true);
                }

                return bool.Parse(_settingsHelper.GetSetting("Delegates"));
            }
        }

        /// <summary>
        /// Agenda is enabled by default. A missing key is written as true before it is parsed, so
        /// the first read also stores the default.
        /// </summary>
        public static bool AgendaSetting
        {
            set { _settingsHelper.ChangeSetting("Agenda", value); }
            get
            {
                if (_settingsHelper.GetSetting("Agenda") == null)
                {
                    _settingsHelper.ChangeSetting("Agenda", true);
                }

                return bool.Parse(_settingsHelper.GetSetting("Agenda"));
            }
        }

        /// <summary>
        /// The Configuration screen flag is enabled by default, like the other screens.
        /// </summary>
        public static bool ConfigurationSetting
        {
            set { _settingsHelper.ChangeSetting("Configuration", value); }
            get
            {
                if (_settingsHelper.GetSetting("Configuration") == null)
                {
                    _settingsHelper.ChangeSetting("Configuration", true);
                }

                return bool.Parse(_settingsHelper.GetSetting("Configuration"));
            }
        }

        /// <summary>
        /// Documents is enabled by default. A stored value that is not a boolean text makes this
        /// getter throw.
        /// </summary>
        public static bool DocumentsSetting
        {
            set { _settingsHelper.ChangeSetting("Documents", value); }
            get
            {
                if (_settingsHelper.GetSetting("Documents") == null)
                {
                    _settingsHelper.ChangeSetting("Documents", true);
                }

                return bool.Parse(_settingsHelper.GetSetting("Documents"));
            }
        }

        /// <summary>
        /// Services is enabled by default. Its key is the plain screen name.
        /// </summary>
        public static bool ServicesSetting
        {
            set { _settingsHelper.ChangeSetting("Services", value); }
            get
            {
                if (_settingsHelper.GetSetting("Services") == null)
                {
                    _settingsHelper.ChangeSetting("Services", true);
                }

                return bool.Parse(_settingsHelper.GetSetting("Services"));
            }
        }

        /// <summary>
        /// Voting is enabled by default, seeded with true when absent.
        /// </summary>
        public static bool VotingSetting
        {
            set { _settingsHelper.ChangeSetting("Voting", value); }
            get
            {
                if (_settingsHelper.GetSetting("Voting") == null)
                {
                    _settingsHelper.ChangeSetting("Voting", true);
                }

                return bool.Parse(_settingsHelper.GetSetting("Voting"));
            }
        }

        /// <summary>
        /// Intercom is enabled by default. Its key matches the CoConScreen member Intercom.
        /// </summary>
        public static bool IntercomSetting
        {
            set { _settingsHelper.ChangeSetting("Intercom", value); }
            get
            {
                if (_settingsHelper.GetSetting("Intercom") == null)
                {
                    _settingsHelper.ChangeSetting("Intercom", true);
                }

                return bool.Parse(_settingsHelper.GetSetting("Intercom"));
            }
        }

        /// <summary>
        /// Web is enabled by default. It is the last of the twelve screen flags.
        /// </summary>
        public static bool WebSetting
        {
            set { _settingsHelper.ChangeSetting("Web", value); }
            get
            {
                if (_settingsHelper.GetSetting("Web") == null)
                {
                    _settingsHelper.ChangeSetting("Web", true);
                }

                return bool.Parse(_settingsHelper.GetSetting("Web"));
            }
        }
    }
}
