/*
 * Abstract base that holds the global processor handed in at construction.
 */
using NLog;

namespace SolnoRia.Processor.Implementations
{
    internal abstract class BaseProcessor : IBaseProcessor
    {
        public IGlobleProcessor Globle { get; private set; }


        protected BaseProcessor(IGlobleProcessor globle)
        {
            Globle = globle;
        }

        /// <summary>
        /// Being static, one logger named for BaseProcessor is shared by every subclass.
        /// </summary>
        public static Logger Logger = LogManager.GetCurrentClassLogger();
    }
}
