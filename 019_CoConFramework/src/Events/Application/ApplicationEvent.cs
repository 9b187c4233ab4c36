using System;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace CoCon.Framework.Events.Application
{
    /// <summary>
    /// Something that happened in the application, stamped with the time it was raised.
    /// </summary>
    public interface IApplicationEvent
    {
        DateTime TimeStamp { get; }
    }

    /// <summary>
    /// Base of every event the publisher delivers in process and the WCF event publisher pushes
    /// to clients; its direct subclasses are the service's known types.
    /// </summary>
    [DataContract]
    public class ApplicationEvent : IApplicationEvent
    {
        [DataMember]
        public DateTime TimeStamp { get; set; }

        public ApplicationEvent()
        {
            TimeStamp = DateTime.Now;
        }
    }

    /// <summary>
    /// Variant of the handler that also takes a cancellation token.
    /// </summary>
    public interface IApplicationEventCancellationHandler<in T>
        where T : IApplicationEvent
    {
        Task Handle(T message, CancellationToken cancellationToken);
    }

    /// <summary>
    /// Handlers take the event contravariantly, so a base-event handler also accepts derived
    /// events.
    /// </summary>
    public interface IApplicationEventHandler<in T>
        where T : IApplicationEvent
    {
        Task Handle(T message);
    }
}
