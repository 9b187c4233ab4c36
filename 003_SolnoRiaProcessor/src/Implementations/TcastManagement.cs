/*
 * Tcast processor exported to MEF and built around the composing global processor.
 */
using System.ComponentModel.Composition;
using SolnoRia.Processor;

namespace SolnoRia.Processor.Implementations
{
    [Export(typeof(ITcastProcessor))]
    internal class TcastManagement:BaseProcessor, ITcastProcessor
    {
        public string UserName { get; set; }

        /// <summary>
        /// MEF passes in the IGlobleProcessor export when it creates this part.
        /// </summary>
        [ImportingConstructor]
        public TcastManagement(IGlobleProcessor globle)
            : base(globle)
        {
        }
    }
}
