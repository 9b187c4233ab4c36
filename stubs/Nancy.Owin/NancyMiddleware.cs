// Stand-in for Nancy.Owin 1.x: UseNancy answers every request that reaches it with the Nancy engine of the
// configured bootstrapper (a DefaultNancyBootstrapper unless one is given).
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Owin;
using Nancy;
using Nancy.Bootstrapper;
using Nancy.Owin;

namespace Nancy.Owin
{
    public class NancyOptions
    {
        public INancyBootstrapper Bootstrapper { get; set; } = new DefaultNancyBootstrapper();
    }

    public class NancyMiddleware : OwinMiddleware
    {
        private readonly INancyEngine _engine;

        public NancyMiddleware(OwinMiddleware next, NancyOptions options) : base(next)
        {
            options.Bootstrapper.Initialise();
            _engine = options.Bootstrapper.GetEngine();
        }

        public override async Task Invoke(IOwinContext context)
        {
            // Only the method and path reach Nancy here. Unlike in Nancy.Owin, the headers, query
            // string and body are not passed, so modules cannot see them.
            var nancyContext = _engine.HandleRequest(new Request(context.Request.Method, context.Request.Path));
            var response = nancyContext.Response;
            context.Response.StatusCode = (int)response.StatusCode;
            context.Response.ContentType = response.ContentType;
            foreach (var header in response.Headers)
                context.Response.Headers[header.Key] = header.Value;
            if (context.Request.Method == "HEAD")
                return;
            var body = new MemoryStream();
            response.Contents(body);
            context.Response.ContentLength = body.Length;
            await context.Response.WriteAsync(body.ToArray());
        }
    }
}

namespace Owin
{
    public static class NancyAppBuilderExtensions
    {
        public static IAppBuilder UseNancy(this IAppBuilder builder, NancyOptions options = null) =>
            builder.Use(typeof(NancyMiddleware), options ?? new NancyOptions());

        public static IAppBuilder UseNancy(this IAppBuilder builder, Action<NancyOptions> configuration)
        {
            var options = new NancyOptions();
            configuration(options);
            return builder.UseNancy(options);
        }
    }
}
