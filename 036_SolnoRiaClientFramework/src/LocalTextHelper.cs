using WPFLocalizeExtension.Extensions;

namespace SolnoRia.ClientFramework
{
    /// <summary>
    /// The clients' texts by key, from 010's string dictionary (Localization:Clients:Key).
    /// </summary>
    public static class LocalTextHelper
    {
        /// <summary>
        /// The text of the key; the key itself where the dictionary has none.
        /// </summary>
        public static string GetLocText(string key)
        {
            return new LocTextExtension("Localization:Clients:" + key).ResolveLocalizedValue(out var text) ? text : key;
        }
    }
}
