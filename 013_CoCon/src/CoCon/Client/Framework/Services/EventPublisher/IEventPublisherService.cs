namespace CoCon.Client.Framework.Services.EventPublisher
{
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContract(ConfigurationName = "Services.EventPublisher.IEventPublisherService", CallbackContract = typeof(IEventPublisherServiceCallback))]
    public interface IEventPublisherService
    {
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IEventPublisherService/Subscribe", ReplyAction = "http://tempuri.org/IEventPublisherService/SubscribeResponse")]
        void Subscribe(string client);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IEventPublisherService/Subscribe", ReplyAction = "http://tempuri.org/IEventPublisherService/SubscribeResponse")]
        System.Threading.Tasks.Task SubscribeAsync(string client);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IEventPublisherService/KeepAlive", ReplyAction = "http://tempuri.org/IEventPublisherService/KeepAliveResponse")]
        void KeepAlive();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IEventPublisherService/KeepAlive", ReplyAction = "http://tempuri.org/IEventPublisherService/KeepAliveResponse")]
        System.Threading.Tasks.Task KeepAliveAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IEventPublisherService/Unsubscribe", ReplyAction = "http://tempuri.org/IEventPublisherService/UnsubscribeResponse")]
        void Unsubscribe(string client);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IEventPublisherService/Unsubscribe", ReplyAction = "http://tempuri.org/IEventPublisherService/UnsubscribeResponse")]
        System.Threading.Tasks.Task UnsubscribeAsync(string client);
    }

    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface IEventPublisherServiceCallback
    {
        [System.ServiceModel.OperationContract(IsOneWay = true, Action = "http://tempuri.org/IEventPublisherService/Handle")]
        void Handle(ApplicationEvent applicationEvent);
    }

}
