using System.Web.Http;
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

            _configuration.AddApiVersioning();
            _configuration.MapHttpAttributeRoutes(constraintResolver, new CustomDirectRouteProvider());
        }
    }
}
