// Stand-in for Autofac.Owin: UseAutofacMiddleware gives each request a request lifetime scope, kept in the OWIN
// environment for the rest of the pipeline and disposed when the request is done.
using System.Threading.Tasks;
using Autofac;
using Autofac.Core.Lifetime;
using Autofac.Integration.Owin;
using Microsoft.Owin;

namespace Autofac.Integration.Owin
{
    public class AutofacLifetimeScopeMiddleware : OwinMiddleware
    {
        public const string LifetimeScopeKey = "autofac:OwinLifetimeScope";

        private readonly ILifetimeScope _container;

        public AutofacLifetimeScopeMiddleware(OwinMiddleware next, ILifetimeScope container) : base(next)
        {
            _container = container;
        }

        public override async Task Invoke(IOwinContext context)
        {
            using (var scope = _container.BeginLifetimeScope(MatchingScopeLifetimeTags.RequestLifetimeScopeTag))
            {
                context.Set(LifetimeScopeKey, scope);
                await Next.Invoke(context);
            }
        }
    }

    public static class OwinContextExtensions
    {
        public static ILifetimeScope GetAutofacLifetimeScope(this IOwinContext context) =>
            context.Get<ILifetimeScope>(AutofacLifetimeScopeMiddleware.LifetimeScopeKey);
    }
}

namespace Owin
{
    public static class AutofacAppBuilderExtensions
    {
        public static IAppBuilder UseAutofacMiddleware(this IAppBuilder app, ILifetimeScope container) =>
            app.Use(typeof(AutofacLifetimeScopeMiddleware), container);
    }
}
