// Stand-in for Microsoft.Owin.Cors: CorsOptions.AllowAll lets any origin, method and header through with
// credentials; preflight requests are answered here, other requests get the allow headers and go on.
using System.Threading.Tasks;
using Microsoft.Owin;
using Microsoft.Owin.Cors;

namespace Microsoft.Owin.Cors
{
    public class CorsOptions
    {
        public static CorsOptions AllowAll => new CorsOptions();
    }

    public class CorsMiddleware : OwinMiddleware
    {
        /// <summary>
        /// The options are ignored, so any policy acts like AllowAll: it echoes the request's
        /// Origin, allows credentials and grants whatever method and headers a preflight asks for.
        /// </summary>
        public CorsMiddleware(OwinMiddleware next, CorsOptions options) : base(next) { }

        public override Task Invoke(IOwinContext context)
        {
            var origin = context.Request.Headers["Origin"];
            if (origin == null)
                return Next.Invoke(context);

            var response = context.Response;
            response.Headers["Access-Control-Allow-Origin"] = origin;
            response.Headers["Access-Control-Allow-Credentials"] = "true";

            var requestedMethod = context.Request.Headers["Access-Control-Request-Method"];
            if (context.Request.Method != "OPTIONS" || requestedMethod == null)
                return Next.Invoke(context);

            response.Headers["Access-Control-Allow-Methods"] = requestedMethod;
            var requestedHeaders = context.Request.Headers["Access-Control-Request-Headers"];
            if (requestedHeaders != null)
                response.Headers["Access-Control-Allow-Headers"] = requestedHeaders;
            response.StatusCode = 200;
            return Task.CompletedTask;
        }
    }
}

namespace Owin
{
    public static class CorsExtensions
    {
        public static IAppBuilder UseCors(this IAppBuilder app, CorsOptions options) => app.Use(typeof(CorsMiddleware), options);
    }
}
