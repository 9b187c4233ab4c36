// Stand-in for WPFLocalizeExtension: the current UI culture (optionally also the thread's culture) and the lookup of
// "Assembly:Dictionary:Key" in the assembly's resource named Dictionary.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;

namespace WPFLocalizeExtension.Engine
{
    public class LocalizeDictionary
    {
        public static LocalizeDictionary Instance { get; } = new LocalizeDictionary();

        public bool SetCurrentThreadCulture { get; set; }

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

    public class LocExtension
    {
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
