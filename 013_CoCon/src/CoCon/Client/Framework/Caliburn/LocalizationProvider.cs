/*
 * Resolves localized values from the Strings resource of the executing assembly; for key "Title",
 * the lookup string is "<assembly name>:Strings:Title".
 */
using System.Reflection;
using WPFLocalizeExtension.Extensions;

namespace CoCon.Client.Framework.Caliburn
{
    public static class LocalizationProvider
    {
        private static string _defaultAssembly = Assembly.GetExecutingAssembly().GetName().Name;

        public static T GetLocalizedValue<T>(string key)
        {
            return LocExtension.GetLocalizedValue<T>($"{ _defaultAssembly }:Strings:{key}");
        }
    }
}
