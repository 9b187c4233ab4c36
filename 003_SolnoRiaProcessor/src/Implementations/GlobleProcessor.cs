/*
 * Creates the global processor and wires it through MEF, composing this instance with the parts
 * found in its own assembly.
 */
using SolnoRia.Processor;
using System.Reflection;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

namespace SolnoRia.Processor.Implementations
{
    /// <summary>
    /// Kept out of the catalog, so the only IGlobleProcessor export is the instance composed below.
    /// </summary>
    [PartNotDiscoverable]
    public class GlobleProcessor: IGlobleProcessor
    {
        
        [Export(typeof(IGlobleProcessor))]
        private IGlobleProcessor _globleProcessor;
        public INotifyToSystem NotifyToSystem { get; set; }
        public INotifyToClients NotifyToClients { get; set; }

        [Import(typeof(ITcastProcessor))]
        public ITcastProcessor TcastProcessor { get; set; }

        public GlobleProcessor()
        {
            // Must run before composition, or the exported field would still be null.
            _globleProcessor = this;
            ComposeParts();
        }

        private void ComposeParts()
        {
            var catalog = new AssemblyCatalog(Assembly.GetExecutingAssembly());
            var container = new CompositionContainer(catalog);
            // Registers this instance's export so TcastManagement's importing constructor receives
            // it, then fills TcastProcessor.
            container.ComposeParts(this);
        }
    }
}
