// Stand-in for WPFLocalizeExtension 1.x: LocTextExtension resolves a key "Assembly:Dictionary:Key" from the
// resources of that assembly's string dictionary (its "*.Dictionary.resources"), in the UI culture.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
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
            value = null;
            var parts = Key.Split(':');
            if (parts.Length != 3)
                return false;
            try
            {
                var assembly = Assembly.Load(parts[0]);
                var resources = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("." + parts[1] + ".resources"));
                if (resources == null)
                    return false;
                var manager = new ResourceManager(resources.Substring(0, resources.Length - ".resources".Length), assembly);
                value = manager.GetString(parts[2], CultureInfo.CurrentUICulture);
            }
            catch (Exception)
            {
                return false;
            }
            return value != null;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            ResolveLocalizedValue(out var value);
            return value;
        }
    }
}
