using System.Collections.Generic;

namespace SolnoRia.ClientFramework
{
    /// <summary>
    /// The client application the framework runs in. The other names are the ones the controls and the meeting tool
    /// use for the same applications.
    /// </summary>
    public enum ApplicationMode
    {
        OperatorApp,
        SignageApp,
        MeetingManager,
        Admin,
        Operator = OperatorApp,
        OperatorDisplay = OperatorApp,
        OperatorEdit = OperatorApp,
        PluginMode = OperatorApp,
        Signage = SignageApp,
        SignageMode = SignageApp,
        COCON_TOOLS = MeetingManager
    }

    public static class ClientApplicationShares
    {
        private static readonly Dictionary<ApplicationMode, string> ApplicationNames = new Dictionary<ApplicationMode, string>
        {
            { ApplicationMode.OperatorApp, SettingsHelper.CONFIGOPERATORSTOOL },
            { ApplicationMode.SignageApp, SettingsHelper.CONFIGSIGNAGE },
            { ApplicationMode.MeetingManager, SettingsHelper.CONFIGMEETINGMANAGER },
            { ApplicationMode.Admin, SettingsHelper.CONFIGROOMCONFIGURATOR },
        };

        /// <summary>The name of the application's settings file (SettingsHelper.GetInstance) and client type.</summary>
        public static string GetApplicationName(ApplicationMode mode)
        {
            return ApplicationNames[mode];
        }
    }
}
