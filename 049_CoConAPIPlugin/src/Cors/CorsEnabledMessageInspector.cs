/*
 * Adds CORS response headers to replies for a fixed set of WCF web operations. The constructor
 * keeps the names of the operations it is given, and AfterReceiveRequest checks each request
 * against them and captures the header values to send. WCF hands that result back as
 * correlationState to BeforeSendReply, which writes the headers onto the reply. Besides the name
 * list, nothing is shared between requests.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;

namespace CoConAPIPlugin.Cors
{
    /// <summary>
    /// Answers a cross-origin request to a [CorsEnabled] operation with the CORS headers: the caller's origin
    /// is allowed, and so are the method and headers it asks for.
    /// </summary>
    internal class CorsEnabledMessageInspector : IDispatchMessageInspector
    {
        /// <summary>
        /// Only operation names are kept; they are compared with the name WCF's web operation
        /// selector stores on each request.
        /// </summary>
        private readonly List<string> _corsEnabledOperationNames;

        public CorsEnabledMessageInspector(List<OperationDescription> corsEnabledOperations)
        {
            _corsEnabledOperationNames = corsEnabledOperations.Select(o => o.Name).ToList();
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            // If the property is absent, operationName stays null and the request gets no CORS
            // headers.
            request.Properties.TryGetValue(WebHttpDispatchOperationSelector.HttpOperationNamePropertyName, out var operationName);
            if (operationName == null || !_corsEnabledOperationNames.Contains((string)operationName)
                || !request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out var property))
            {
                return null;
            }
            var headers = ((HttpRequestMessageProperty)property).Headers;
            // With no Origin header nothing is returned. Otherwise Origin is echoed back, and the
            // requested method and headers are copied, each of which is null when the request did
            // not carry it.
            return headers[CorsConstants.Origin] == null ? null : new Dictionary<string, string>
            {
                { CorsConstants.AccessControlAllowOrigin, headers[CorsConstants.Origin] },
                { CorsConstants.AccessControlAllowMethods, headers[CorsConstants.AccessControlRequestMethod] },
                { CorsConstants.AccessControlAllowHeaders, headers[CorsConstants.AccessControlRequestHeaders] }
            };
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            // A null correlation state means AfterReceiveRequest skipped this request.
            if (!(correlationState is Dictionary<string, string> corsHeaders))
            {
                return;
            }
            // Creates the HTTP response property when the reply has none, so the headers have
            // somewhere to be written.
            if (!reply.Properties.TryGetValue(HttpResponseMessageProperty.Name, out var property))
            {
                property = new HttpResponseMessageProperty();
                reply.Properties.Add(HttpResponseMessageProperty.Name, property);
            }
            // Null values are dropped. A request with an Origin but no Access-Control-Request-*
            // headers therefore gets only Access-Control-Allow-Origin.
            foreach (var header in corsHeaders.Where(h => h.Value != null))
            {
                ((HttpResponseMessageProperty)property).Headers.Add(header.Key, header.Value);
            }
        }
    }
}
