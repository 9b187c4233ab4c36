using System.Threading;
using System.Threading.Tasks;

namespace CoCon.Framework.Events.Application
{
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
