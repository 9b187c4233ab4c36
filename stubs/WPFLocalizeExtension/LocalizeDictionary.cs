// Stand-in for WPFLocalizeExtension: the current UI culture (optionally also the thread's culture) and the lookup of
// "Assembly:Dictionary:Key" in the assembly's resource named Dictionary.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;

[assembly: System.Windows.Markup.XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Extensions")]

namespace WPFLocalizeExtension.Engine
{
    /// <summary>{Loc} under the engine's namespace, as some views map it.</summary>
    public class LocExtension : Extensions.LocExtension
    {
        public LocExtension()
        {
        }

        public LocExtension(string key) : base(key)
        {
        }
    }

    public class LocalizeDictionary
    {
        public static LocalizeDictionary Instance { get; } = new LocalizeDictionary();

        public bool SetCurrentThreadCulture { get; set; }

        /// <summary>The assembly and dictionary of the keys {lex:Loc} names without them.</summary>
        public string DefaultAssembly { get; set; }
        public string DefaultDictionary { get; set; }

        private CultureInfo _culture = Thread.CurrentThread.CurrentUICulture;

        public CultureInfo Culture
        {
            get { return _culture; }
            set
            {
                _culture = value;
                Thread.CurrentThread.CurrentUICulture = value;
                if (SetCurrentThreadCulture)
                    Thread.CurrentThread.CurrentCulture = value;
            }
        }
    }
}

namespace WPFLocalizeExtension.Extensions
{
    using WPFLocalizeExtension.Engine;

    /// <summary>
    /// {lex:Loc Key}: the text of "Assembly:Dictionary:Key", where a shorter key takes the assembly and dictionary
    /// from LocalizeDictionary's defaults; the key itself where there is none.
    /// </summary>
    public class LocExtension : System.Windows.Markup.MarkupExtension
    {
        public LocExtension()
        {
        }

        public LocExtension(string key)
        {
            Key = key;
        }

        public string Key { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var parts = (Key ?? string.Empty).Split(':').ToList();
            if (parts.Count < 3) parts.Insert(0, LocalizeDictionary.Instance.DefaultAssembly);
            if (parts.Count < 3) parts.Insert(1, LocalizeDictionary.Instance.DefaultDictionary);
            try
            {
                return GetLocalizedValue<string>(string.Join(":", parts)) ?? Key;
            }
            catch (Exception)
            {
                return Key;
            }
        }

        public static T GetLocalizedValue<T>(string key)
        {
            var parts = key.Split(':');
            if (parts.Length != 3)
                return default(T);
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == parts[0]);
            try
            {
                assembly = assembly ?? Assembly.Load(parts[0]);
            }
            catch (System.IO.IOException)
            {
                return default(T);
            }
            var resource = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("." + parts[1] + ".resources"));
            if (resource == null)
                return default(T);
            var manager = new ResourceManager(resource.Substring(0, resource.Length - ".resources".Length), assembly);
            return (T)manager.GetObject(parts[2], LocalizeDictionary.Instance.Culture);
        }
    }
}
