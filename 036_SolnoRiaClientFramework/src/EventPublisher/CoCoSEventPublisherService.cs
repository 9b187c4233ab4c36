// The client side of the legacy server's duplex event publisher (net.tcp://host:8889/EventPublisher): the contract
// as the server declares it (ICoCoSEventPublisherService, callback ICoCoSEventPublisherServiceCallback) and its proxy.
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace SolnoRia.ClientFramework.EventPublisher
{
    /// <summary>
    /// CallbackContract makes the contract duplex, so the server pushes events by calling
    /// ICoCoSEventPublisherServiceCallback on the client's instance context over this same channel.
    /// </summary>
    [ServiceContract(ConfigurationName = "EventPublisher.ICoCoSEventPublisherService", CallbackContract = typeof(ICoCoSEventPublisherServiceCallback))]
    public interface ICoCoSEventPublisherService
    {
        /// <summary>
        /// The Action and ReplyAction strings must match the server's exactly, because WCF
        /// dispatches messages by action. Every operation here is request-reply, so the caller
        /// blocks until the server answers or the call times out.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/ICoCoSEventPublisherService/KeepAlive", ReplyAction = "http://tempuri.org/ICoCoSEventPublisherService/KeepAliveResponse")]
        void KeepAlive(string clientId);

        /// <summary>
        /// ClientViewModel.Login turns the returned State into its ClientCoreResult and calls
        /// Subscribe only after an Ok login.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/ICoCoSEventPublisherService/Login", ReplyAction = "http://tempuri.org/ICoCoSEventPublisherService/LoginResponse")]
        LoginResult Login(string clientId, string clientType, string clientName, string clientVersion);

        [OperationContract(Action = "http://tempuri.org/ICoCoSEventPublisherService/Subscribe", ReplyAction = "http://tempuri.org/ICoCoSEventPublisherService/SubscribeResponse")]
        void Subscribe(string clientId);

        [OperationContract(Action = "http://tempuri.org/ICoCoSEventPublisherService/Unsubscribe", ReplyAction = "http://tempuri.org/ICoCoSEventPublisherService/UnsubscribeResponse")]
        void Unsubscribe(string clientId);
    }

    /// <summary>
    /// Each member forwards to Channel. callbackInstance wraps the object that receives the pushed
    /// events, and it must implement the callback contract.
    /// </summary>
    public class SolnoRiaEventPublisherServiceClient : DuplexClientBase<ICoCoSEventPublisherService>, ICoCoSEventPublisherService
    {
        public SolnoRiaEventPublisherServiceClient(InstanceContext callbackInstance, Binding binding, EndpointAddress remoteAddress)
            : base(callbackInstance, binding, remoteAddress)
        {
        }

        public void KeepAlive(string clientId) => Channel.KeepAlive(clientId);

        public LoginResult Login(string clientId, string clientType, string clientName, string clientVersion) =>
            Channel.Login(clientId, clientType, clientName, clientVersion);

        public void Subscribe(string clientId) => Channel.Subscribe(clientId);

        public void Unsubscribe(string clientId) => Channel.Unsubscribe(clientId);
    }
}
