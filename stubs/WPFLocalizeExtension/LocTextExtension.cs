// Stand-in for WPFLocalizeExtension 1.x: LocTextExtension resolves a key "Assembly:Dictionary:Key" as LocExtension does.
using System;
using System.Windows.Markup;

namespace WPFLocalizeExtension.Extensions
{
    public class LocTextExtension : MarkupExtension
    {
        public LocTextExtension(string key)
        {
            Key = key;
        }

        public string Key { get; set; }

        /// <summary>
        /// The text of the key; false, with a null value, where the dictionary or the key is missing.
        /// </summary>
        public bool ResolveLocalizedValue(out string value)
        {
            value = LocExtension.GetLocalizedValue<string>(Key);
            return value != null;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            ResolveLocalizedValue(out var value);
            return value;
        }
    }
}
