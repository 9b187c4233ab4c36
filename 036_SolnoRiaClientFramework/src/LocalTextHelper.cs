using System.Windows;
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
        public static string GetLocText(this string key)
        {
            return new LocTextExtension("Localization:Clients:" + key).ResolveLocalizedValue(out var text) ? text : key;
        }

        /// <summary>Shows the text of the message key in a message box, with the text of the caption key as its title.</summary>
        public static void Alert(string messageKey, string captionKey = null) => Show(messageKey, captionKey, MessageBoxImage.Information);

        public static void AlertWarning(string messageKey, string captionKey = null) => Show(messageKey, captionKey, MessageBoxImage.Warning);

        public static void AlertError(string messageKey, string captionKey = null) => Show(messageKey, captionKey, MessageBoxImage.Error);

        private static void Show(string messageKey, string captionKey, MessageBoxImage image)
        {
            MessageBox.Show(GetLocText(messageKey), captionKey == null ? string.Empty : GetLocText(captionKey), MessageBoxButton.OK, image);
        }
    }
}
