using System.Globalization;
using System.Reflection;
using System.Resources;

namespace SolnoRia.ClientFramework
{
    /// <summary>
    /// The clients' texts by key, from 010's string dictionary "Clients" (Localization:Clients:Key), in the UI culture.
    /// </summary>
    public static class LocalTextHelper
    {
        private static readonly ResourceManager Clients = new ResourceManager("Localization.Clients", Assembly.Load("Localization"));

        /// <summary>
        /// The text of the key; the key itself where the dictionary has none.
        /// </summary>
        public static string GetLocText(string key)
        {
            try
            {
                return Clients.GetString(key, CultureInfo.CurrentUICulture) ?? key;
            }
            catch (MissingManifestResourceException)
            {
                return key;
            }
        }
    }
}
