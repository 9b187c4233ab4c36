/*
 * Contract for reading and writing settings as string name/value pairs.
 */
namespace CoCon.Framework.Legacy
{
    public interface ISettingsProvider
    {
        string GetSetting(string name);

        void SetSetting(string name, string value);
    }
}
