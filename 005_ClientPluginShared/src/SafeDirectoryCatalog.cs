/*
 * Builds a MEF catalog from the top-level files of one folder matching a pattern, by default
 * *.dll, one assembly catalog per file, keeping those that export parts; Parts reads their
 * combined aggregate.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ClientPluginShared
{
    public class SafeDirectoryCatalog : ComposablePartCatalog
    {
        private AggregateCatalog _catalog;
        /// <summary>
        /// Created lazily, so a folder with no usable assemblies still yields an empty Parts query.
        /// </summary>
        private AggregateCatalog m_Catalog { get { return _catalog ?? (_catalog = new AggregateCatalog()); } }

        public override IQueryable<ComposablePartDefinition> Parts
        {
            get { return m_Catalog.Parts; }
        }


        public SafeDirectoryCatalog(string path) : this(path, "*.dll")
        { }


        public SafeDirectoryCatalog(string path, string searchPattern)
        {
            foreach (var dll in Directory.EnumerateFiles(path, searchPattern, SearchOption.TopDirectoryOnly))
            {
                // Only type-load and bad-image failures skip a file; other exceptions propagate
                // out of the constructor.
                try
                {
                    AssemblyCatalog catalog = new AssemblyCatalog(dll);
                    if (catalog.Parts.Any())
                        m_Catalog.Catalogs.Add(catalog);
                }
                catch (ReflectionTypeLoadException)
                { }
                catch (BadImageFormatException)
                { }
            }
        }
    }
}
