using Common.Logging;
using Microsoft.Owin;
using System.Threading.Tasks;

namespace CoCon.Framework.Web
{
    public class LoggingMiddleware : OwinMiddleware
    {
        private static readonly ILog Logger = LogManager.GetLogger<LoggingMiddleware>();

        public LoggingMiddleware(OwinMiddleware next)
            : base(next)
        {
        }

        /// <summary>
        /// Logs the request line, then the status once later stages finish. If a later stage
        /// throws, no status line is logged.
        /// </summary>
        public override async Task Invoke(IOwinContext context)
        {
            Logger.Trace($"{context.Request.Method.ToUpper()} {context.Request.Uri}");
            await Next.Invoke(context);
            Logger.Trace($"{context.Response.StatusCode} {context.Response.ReasonPhrase}");
        }
    }
}
