/*
 * WCF service contract where clients subscribe or unsubscribe by name and call KeepAlive; events
 * come back through IEventPublisherClientCallback.
 */
using System.ServiceModel;

namespace CoCon.Framework.WCF
{
    [ServiceContract(CallbackContract = typeof(IEventPublisherClientCallback))]
    public interface IEventPublisherService
    {
        [OperationContract]
        void Subscribe(string client);

        [OperationContract]
        void KeepAlive();

        [OperationContract]
        void Unsubscribe(string client);
    }
}
