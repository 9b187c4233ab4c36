/*
 * Hosts a singleton service instance and, as the host opens, attaches EnableCorsEndpointBehavior
 * to the first configured endpoint only, so any other endpoint gets no CORS handling.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace CoConAPIPlugin.Cors
{
    internal class CorsEnabledServiceHost : ServiceHost
    {
        public CorsEnabledServiceHost(object singletonInstance, params Uri[] baseAddresses)
            : base(singletonInstance, baseAddresses)
        {

        }

        protected override void OnOpening()
        {
            base.OnOpening();

            // With no endpoints configured, nothing is attached.
            var endpoint = Description.Endpoints.FirstOrDefault();
            if (endpoint != null)
            {
                endpoint.Behaviors.Add(new EnableCorsEndpointBehavior());
            }
        }
    }
}
