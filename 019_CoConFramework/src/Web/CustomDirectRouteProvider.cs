/*
 * Makes attribute routing also read route attributes that an action method inherits from
 * base-class declarations, because the lookup passes true for inheritance.
 */
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Routing;

namespace CoCon.Framework.Web
{
    public class CustomDirectRouteProvider : DefaultDirectRouteProvider
    {
        protected override IReadOnlyList<IDirectRouteFactory> GetActionRouteFactories(HttpActionDescriptor actionDescriptor)
        {
            return actionDescriptor
                .GetCustomAttributes<IDirectRouteFactory>(true);
        }
    }
}
