// Stand-in for Microsoft.AspNet.WebApi.Versioning: AddApiVersioning, the "apiVersion" route constraint that lets a
// route match only where its action serves the version in the URL, and the controller selector that keeps
// same-named controllers (one per version) apart.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;
using System.Web.Http.Filters;
using System.Web.Http.Routing;
using Microsoft.Web.Http;
using Microsoft.Web.Http.Dispatcher;
using Microsoft.Web.Http.Versioning;

namespace Microsoft.Web.Http.Versioning
{
    public class ApiVersioningOptions
    {
        /// <summary>Adds the api-supported-versions header to responses.</summary>
        public bool ReportApiVersions { get; set; }

        /// <summary>The version of controllers that declare none.</summary>
        public ApiVersion DefaultApiVersion { get; set; } = ApiVersion.Default;

        /// <summary>
        /// Nothing in this stub reads this flag, so a request without a version is not sent to
        /// DefaultApiVersion as the library does when the flag is set.
        /// </summary>
        public bool AssumeDefaultVersionWhenUnspecified { get; set; }
    }

    internal class ReportApiVersionsFilter : ActionFilterAttribute
    {
        private readonly ApiVersioningOptions _options;

        public ReportApiVersionsFilter(ApiVersioningOptions options)
        {
            _options = options;
        }

        public override void OnActionExecuted(HttpActionExecutedContext context)
        {
            var versions = ApiVersionMapping.Declared(context.ActionContext.ControllerContext.ControllerDescriptor, _options.DefaultApiVersion);
            // Only api-supported-versions is added here; the library also reports deprecated
            // versions in an api-deprecated-versions header.
            context.Response?.Headers.Add("api-supported-versions", string.Join(", ", versions.OrderBy(v => v).Select(v => v.ToString("VV"))));
        }
    }
}

namespace Microsoft.Web.Http.Routing
{
    public class ApiVersionRouteConstraint : IHttpRouteConstraint
    {
        public bool Match(HttpRequestMessage request, IHttpRoute route, string parameterName, IDictionary<string, object> values, HttpRouteDirection routeDirection)
        {
            if (!values.TryGetValue(parameterName, out var value) || !ApiVersion.TryParse(value as string, out var version))
                return false;
            if (routeDirection == HttpRouteDirection.UriGeneration)
                return true;
            request.Properties[ApiVersionRequestProperties.Key] = version;
            if (route.DataTokens == null || !route.DataTokens.TryGetValue("actions", out var actions))
                return true;
            var defaultVersion = request.GetConfiguration()?.Properties.TryGetValue(typeof(ApiVersioningOptions), out var options) == true
                ? ((ApiVersioningOptions)options).DefaultApiVersion : ApiVersion.Default;
            // Versions are chosen here, in the constraint, by rejecting a route whose actions do
            // not map the requested version. In the library, the constraint only parses the
            // version, and the versioned action selector that AddApiVersioning installs makes that
            // choice.
            return ((IEnumerable<HttpActionDescriptor>)actions).Any(a => ApiVersionMapping.Mapped(a, defaultVersion).Contains(version));
        }
    }

    public static class ApiVersionRequestProperties
    {
        internal const string Key = "MS_ApiVersion";

        public static ApiVersion GetRequestedApiVersion(this HttpRequestMessage request) =>
            request.Properties.TryGetValue(Key, out var version) ? (ApiVersion)version : null;
    }
}

namespace Microsoft.Web.Http.Dispatcher
{
    /// <summary>
    /// Web API's selector drops every controller whose name is taken twice; this one maps all of them (keyed by
    /// full type name) so each gets its attribute routes, and the version constraint picks between them.
    /// </summary>
    public class ApiVersionControllerSelector : DefaultHttpControllerSelector
    {
        private readonly Lazy<IDictionary<string, HttpControllerDescriptor>> _mapping;

        public ApiVersionControllerSelector(HttpConfiguration configuration) : base(configuration)
        {
            _mapping = new Lazy<IDictionary<string, HttpControllerDescriptor>>(() =>
                configuration.Services.GetHttpControllerTypeResolver()
                    .GetControllerTypes(configuration.Services.GetAssembliesResolver())
                    .ToDictionary(t => t.FullName, t => new HttpControllerDescriptor(configuration,
                        t.Name.Substring(0, t.Name.Length - ControllerSuffix.Length), t), StringComparer.OrdinalIgnoreCase));
        }

        public override IDictionary<string, HttpControllerDescriptor> GetControllerMapping() => _mapping.Value;
    }
}

namespace System.Web.Http
{
    public static class ApiVersioningConfigurationExtensions
    {
        public static void AddApiVersioning(this HttpConfiguration configuration) => configuration.AddApiVersioning(o => { });

        public static void AddApiVersioning(this HttpConfiguration configuration, Action<ApiVersioningOptions> setupAction)
        {
            var options = new ApiVersioningOptions();
            setupAction(options);
            configuration.Properties[typeof(ApiVersioningOptions)] = options;
            configuration.Services.Replace(typeof(IHttpControllerSelector), new ApiVersionControllerSelector(configuration));
            if (options.ReportApiVersions)
                configuration.Filters.Add(new ReportApiVersionsFilter(options));
        }
    }
}
