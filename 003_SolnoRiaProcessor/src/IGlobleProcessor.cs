/*
 * Contract for the shared hub: two notification channels plus the Tcast processor, which MEF
 * composition supplies through an import.
 */
using System.ComponentModel.Composition;

namespace SolnoRia.Processor
{
    public interface IGlobleProcessor
    {
        INotifyToSystem NotifyToSystem { get; }
        INotifyToClients NotifyToClients { get; }
        [Import(typeof(ITcastProcessor), RequiredCreationPolicy = CreationPolicy.NonShared)]
        ITcastProcessor TcastProcessor { get; }


    }
}
