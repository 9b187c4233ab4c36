/*
 * Adds CORS handling to the dispatch side of an endpoint. It collects the contract operations
 * marked with CorsEnabledAttribute and registers a CorsEnabledMessageInspector built from that
 * list. Its client, binding-parameter and validation hooks do nothing.
 */
using System.Linq;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace CoConAPIPlugin.Cors
{
    internal class EnableCorsEndpointBehavior : IEndpointBehavior
    {
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            // ToList takes the list at dispatch setup, so the inspector gets a fixed set of
            // operations.
            var corsEnabledOperations = endpoint.Contract.Operations.Where(o => o.Behaviors.Find<CorsEnabledAttribute>() != null).ToList();

            endpointDispatcher.DispatchRuntime.MessageInspectors.Add(new CorsEnabledMessageInspector(corsEnabledOperations));
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
