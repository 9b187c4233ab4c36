using System.ServiceModel;

using ServerShared.MicStateSharedNs;
using ServerShared.Dto;

namespace SolnoRia.ClientRouter
{
    /// <summary>
    /// CoCoS service interface used by subscribers of CoCoS event messages
    /// CoCoS event subscribers typcially a lightweight and fast providing 
    /// user iterface such as a CphTouch or CphPanel
    /// </summary>
    [ServiceContract(CallbackContract = typeof(ICoCoSEventPublisherClientCallback))]
    public interface ICoCoSEventPublisherService
    {
        /// <summary>
        /// Sent periodically by each subscribed client, identified by the same clientId it used in
        /// Login. The contract does not define what happens when keep-alives stop arriving.
        /// </summary>
        [OperationContract]
        void KeepAlive(string clientId);

        /// <summary>
        /// Expected to be called first, before Subscribe; the returned LoginResult is the only
        /// answer the client receives.
        /// </summary>
        [OperationContract]
        LoginResult Login(string clientId, string clientType, string clientName, string clientVersion);

        /// <summary>
        /// Registers the caller's callback channel under clientId so that the one-way events above
        /// can be pushed to it.
        /// </summary>
        [OperationContract]
        void Subscribe(string clientId);

        /// <summary>
        /// Stops pushes to clientId, using the same id that was given to Subscribe.
        /// </summary>
        [OperationContract]
        void Unsubscribe(string clientId);
      
    }
}
