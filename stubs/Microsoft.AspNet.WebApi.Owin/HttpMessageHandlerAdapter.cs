// Stand-in for Microsoft.AspNet.WebApi.Owin: UseWebApi hands each request to Web API's HttpServer through an
// HttpMessageInvoker and writes its answer back; a request no route matched goes on to the next middleware.
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Hosting;
using System.Web.Http.Owin;
using Microsoft.Owin;

namespace System.Web.Http.Owin
{
    public class HttpMessageHandlerAdapter : OwinMiddleware
    {
        private static readonly string[] HeadersSetByListener = { "Content-Length", "Transfer-Encoding", "Content-Type" };

        private readonly HttpMessageInvoker _invoker;

        public HttpMessageHandlerAdapter(OwinMiddleware next, HttpServer server) : base(next)
        {
            _invoker = new HttpMessageInvoker(server, false);
        }

        public override async Task Invoke(IOwinContext context)
        {
            var owinRequest = context.Request;
            var request = new HttpRequestMessage(new HttpMethod(owinRequest.Method), owinRequest.Uri);
            request.Properties[OwinHttpRequestMessageExtensions.OwinContextKey] = context;
            if (owinRequest.HasBody)
                request.Content = new StreamContent(owinRequest.Body);
            foreach (string name in owinRequest.Headers)
            {
                var values = owinRequest.Headers.GetValues(name);
                if (!request.Headers.TryAddWithoutValidation(name, values))
                    request.Content?.Headers.TryAddWithoutValidation(name, values);
            }

            // Exceptions go on up the OWIN pipeline, while Web API's adapter hands them to its
            // exception logger and handler to build an error response.
            try
            {
                // No cancellation is passed, where Web API's adapter uses the request's
                // CallCancelled token.
                using (var response = await _invoker.SendAsync(request, CancellationToken.None))
                {
                    if (response.RequestMessage != null && response.RequestMessage.Properties.ContainsKey(HttpPropertyKeys.NoRouteMatched))
                    {
                        await Next.Invoke(context);
                        return;
                    }

                    var owinResponse = context.Response;
                    owinResponse.StatusCode = (int)response.StatusCode;
                    owinResponse.ReasonPhrase = response.ReasonPhrase;
                    var headers = response.Headers.AsEnumerable();
                    if (response.Content != null)
                        headers = headers.Concat(response.Content.Headers);
                    foreach (var header in headers.Where(h => !HeadersSetByListener.Contains(h.Key, StringComparer.OrdinalIgnoreCase)))
                        owinResponse.Headers[header.Key] = string.Join(", ", header.Value);
                    if (response.Content == null)
                    {
                        owinResponse.ContentLength = 0;
                        return;
                    }
                    owinResponse.ContentType = response.Content.Headers.ContentType?.ToString();
                    // The whole body is buffered in memory, while Web API's adapter can stream it,
                    // depending on its buffer policy.
                    var body = await response.Content.ReadAsByteArrayAsync();
                    owinResponse.ContentLength = body.Length;
                    await owinResponse.WriteAsync(body);
                }
            }
            finally
            {
                // What the request's handling registered for disposal: the dependency scope and what it made.
                request.DisposeRequestResources();
                request.Dispose();
            }
        }
    }
}

namespace System.Net.Http
{
    public static class OwinHttpRequestMessageExtensions
    {
        internal const string OwinContextKey = "MS_OwinContext";

        /// <summary>The OWIN context the request came in through (null for a request UseWebApi did not hand on).</summary>
        public static IOwinContext GetOwinContext(this HttpRequestMessage request) =>
            request.Properties.TryGetValue(OwinContextKey, out var context) ? (IOwinContext)context : null;
    }
}

namespace Owin
{
    public static class WebApiAppBuilderExtensions
    {
        /// <summary>The HttpServer is disposed when the host stops (host.OnAppDisposing).</summary>
        public static IAppBuilder UseWebApi(this IAppBuilder builder, HttpConfiguration configuration)
        {
            var server = new HttpServer(configuration);
            if (builder.Properties.TryGetValue("host.OnAppDisposing", out var token) && token is CancellationToken disposing)
                disposing.Register(server.Dispose);
            return builder.Use(typeof(HttpMessageHandlerAdapter), server);
        }
    }
}
