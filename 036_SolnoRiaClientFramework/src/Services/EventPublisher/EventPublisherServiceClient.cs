// The proxy of the room service's duplex event publisher (net.tcp://host:5000/EventPublisher).
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace SolnoRia.ClientFramework.Services.EventPublisher
{
    /// <summary>
    /// Every operation passes its arguments unchanged to Channel, the proxy the DuplexClientBase
    /// base builds, while the service's callbacks come back through the callback instance.
    /// </summary>
    public class EventPublisherServiceClient : DuplexClientBase<IEventPublisherService>, IEventPublisherService
    {
        /// <summary>
        /// The callback instance wraps the object that receives the service's callbacks, and the
        /// binding and address choose the endpoint.
        /// </summary>
        public EventPublisherServiceClient(InstanceContext callbackInstance, Binding binding, EndpointAddress remoteAddress)
            : base(callbackInstance, binding, remoteAddress)
        {
        }

        public void Subscribe(string client) => Channel.Subscribe(client);

        public System.Threading.Tasks.Task SubscribeAsync(string client) => Channel.SubscribeAsync(client);

        public void KeepAlive() => Channel.KeepAlive();

        public System.Threading.Tasks.Task KeepAliveAsync() => Channel.KeepAliveAsync();

        public void Unsubscribe(string client) => Channel.Unsubscribe(client);

        public System.Threading.Tasks.Task UnsubscribeAsync(string client) => Channel.UnsubscribeAsync(client);
    }
}
