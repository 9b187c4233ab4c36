using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using NLog;

namespace CoCoS.Pluginsystem
{
    /// <summary>
    /// The server's MEF host: one container over the parts in the assemblies beside the program, which fills the
    /// imports of the host it is first asked for. A type that cannot load (under Mono, which has no WPF, one whose
    /// members or fields are WPF types) is passed over, and a part among them is reported as failing.
    /// </summary>
    public class PluginManager
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private static PluginManager _instance;

        private readonly CompositionContainer _container;

        public static string DirectoryOfExecutingAssembly => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        private PluginManager(object host)
        {
            var parts = new List<Type>();
            foreach (var file in Directory.GetFiles(DirectoryOfExecutingAssembly, "*.dll"))
            {
                foreach (var type in TypesOf(file))
                {
                    try
                    {
                        if (new TypeCatalog(type).Parts.Any(part => part.CreatePart() != null))
                            parts.Add(type);
                    }
                    catch (Exception e)
                    {
                        if (Attribute.IsDefined(type, typeof(ExportAttribute)))
                            logger.Error(e, "Pluginsystem: part " + type + " cannot be loaded");
                    }
                }
            }
            _container = new CompositionContainer(new TypeCatalog(parts));
            _container.ComposeParts(host);
            logger.Info("Pluginsystem: PluginManager succeeded in loading parts: " + string.Join(", ", parts));
        }

        public static PluginManager GetInstance(object host)
        {
            lock (typeof(PluginManager))
                return _instance ?? (_instance = new PluginManager(host));
        }

        private static IEnumerable<Type> TypesOf(string file)
        {
            try
            {
                return Assembly.LoadFrom(file).GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
            catch (BadImageFormatException)
            {
                return new Type[0];
            }
        }
    }
}
