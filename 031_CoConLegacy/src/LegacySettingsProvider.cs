using CoCon.Framework.Legacy;
using SolnoRia;

namespace CoCon.Legacy
{
    /// <summary>
    /// The legacy server's settings (CoCoSServerConfig.xml, through SettingsHelper), which the room
    /// service shares with it: the central unit's address "UniCos_IP", the room's "RoomId(DB)" and
    /// "GUID".
    /// </summary>
    public class LegacySettingsProvider : ISettingsProvider
    {
        private readonly SettingsHelper _settings = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);

        public string GetSetting(string name)
        {
            return _settings.GetSetting(name);
        }

        public void SetSetting(string name, string value)
        {
            _settings.ChangeSetting(name, value);
        }
    }
}
