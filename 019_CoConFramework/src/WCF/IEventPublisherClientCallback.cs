/*
 * WCF callback contract through which events reach subscribed clients.
 */
using System.ServiceModel;
using CoCon.Framework.Events.Application;

namespace CoCon.Framework.WCF
{
    [ServiceContract]
    public interface IEventPublisherClientCallback
    {
        /// <summary>
        /// One-way, so the call does not wait for a reply; event subclasses resolve through
        /// ServiceKnownTypesProvider.GetKnownTypes.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [ServiceKnownType("GetKnownTypes", typeof(ServiceKnownTypesProvider))]
        void Handle(ApplicationEvent applicationEvent);
    }
}
