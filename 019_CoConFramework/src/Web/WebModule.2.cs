using System;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;
using System.Web.Http.Routing;
using Microsoft.Web.Http.Routing;

namespace CoCon.Framework.Web
{
    public partial class WebModule
    {
        /// <summary>
        /// Maps the controllers' attribute routes, with the apiVersion constraint their
        /// "api/v{version:apiVersion}/..." prefixes use.
        /// </summary>
        private void ConfigureApiVersioning()
        {
            var constraintResolver = new DefaultInlineConstraintResolver
            {
                ConstraintMap = { ["apiVersion"] = typeof(ApiVersionRouteConstraint) }
            };

            _configuration.Services.Replace(typeof(IHttpControllerTypeResolver), new DefaultHttpControllerTypeResolver(IsController));
            _configuration.AddApiVersioning();
            _configuration.MapHttpAttributeRoutes(constraintResolver, new CustomDirectRouteProvider());
        }

        /// <summary>
        /// The name is looked at first: under Mono, loading the WCF proxy's data contracts with WPF fields fails,
        /// and a type that failed once can't be used by the proxy either.
        /// </summary>
        private static bool IsController(Type type) =>
            type.Name.EndsWith(DefaultHttpControllerSelector.ControllerSuffix, StringComparison.OrdinalIgnoreCase)
            && type.IsClass && !type.IsAbstract && typeof(IHttpController).IsAssignableFrom(type);
    }
}
