// Stand-in for Swashbuckle.Core: EnableSwagger serves "{apiVersion}/swagger" as the Swagger JSON of that version;
// EnableSwaggerUi serves "swagger/ui/index", a page linking each version's document ("swagger" redirects there).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Http.Routing;
using Newtonsoft.Json;
using Swashbuckle.Application;
using Swashbuckle.Swagger;

namespace Swashbuckle.Application
{
    public class SwaggerDocsConfig
    {
        internal Func<ApiDescription, string, bool> VersionSupportResolver { get; private set; }
        private Action<VersionInfoBuilder> _versionInfo = v => v.Version("v1", "API");
        internal List<Func<IOperationFilter>> OperationFilters { get; } = new List<Func<IOperationFilter>>();
        internal List<Func<ISchemaFilter>> SchemaFilters { get; } = new List<Func<ISchemaFilter>>();
        internal List<Func<IDocumentFilter>> DocumentFilters { get; } = new List<Func<IDocumentFilter>>();
        internal List<string> XmlCommentsPaths { get; } = new List<string>();

        public Info SingleApiVersion(string version, string title)
        {
            VersionSupportResolver = null;
            var info = new Info { version = version, title = title };
            _versionInfo = v => v.Add(info);
            return info;
        }

        /// <summary>One document per version that configure names; the resolver picks each version's actions.</summary>
        public void MultipleApiVersions(Func<ApiDescription, string, bool> versionSupportResolver, Action<VersionInfoBuilder> configure)
        {
            VersionSupportResolver = versionSupportResolver;
            _versionInfo = configure;
        }

        public void OperationFilter<T>() where T : IOperationFilter, new() => OperationFilters.Add(() => new T());
        public void SchemaFilter<T>() where T : ISchemaFilter, new() => SchemaFilters.Add(() => new T());
        public void DocumentFilter<T>() where T : IDocumentFilter, new() => DocumentFilters.Add(() => new T());
        public void IncludeXmlComments(string filePath) => XmlCommentsPaths.Add(filePath);

        /// <summary>Asked again for each document, so versions found after start-up are included.</summary>
        internal IDictionary<string, Info> GetVersions()
        {
            var builder = new VersionInfoBuilder();
            _versionInfo(builder);
            return builder.Versions;
        }
    }

    public class VersionInfoBuilder
    {
        internal Dictionary<string, Info> Versions { get; } = new Dictionary<string, Info>();

        public Info Version(string version, string title) => Add(new Info { version = version, title = title });

        internal Info Add(Info info) => Versions[info.version] = info;
    }

    public class SwaggerUiConfig
    {
        /// <summary>
        /// In Swashbuckle this adds a drop-down of the documents to the UI page; here it only makes
        /// the index list every version instead of one.
        /// </summary>
        internal bool DiscoveryUrlSelector { get; private set; }

        public void EnableDiscoveryUrlSelector() => DiscoveryUrlSelector = true;
    }

    public class SwaggerEnabledConfiguration
    {
        private readonly HttpConfiguration _httpConfig;
        private readonly string _docsRouteTemplate;
        private readonly SwaggerDocsConfig _docsConfig;

        internal SwaggerEnabledConfiguration(HttpConfiguration httpConfig, string docsRouteTemplate, SwaggerDocsConfig docsConfig)
        {
            _httpConfig = httpConfig;
            _docsRouteTemplate = docsRouteTemplate;
            _docsConfig = docsConfig;
        }

        public void EnableSwaggerUi(Action<SwaggerUiConfig> configure = null) => EnableSwaggerUi("swagger/ui/{*assetPath}", configure);

        public void EnableSwaggerUi(string routeTemplate, Action<SwaggerUiConfig> configure = null)
        {
            var uiConfig = new SwaggerUiConfig();
            configure?.Invoke(uiConfig);
            _httpConfig.Routes.MapHttpRoute("swagger_ui" + routeTemplate, routeTemplate, null, null,
                new DelegateHandler(request => UiIndex(request, uiConfig)));
            _httpConfig.Routes.MapHttpRoute("swagger_ui_shortcut", "swagger", null, null, new DelegateHandler(request =>
            {
                var response = request.CreateResponse(HttpStatusCode.MovedPermanently);
                response.Headers.Location = new Uri(request.RequestUri, "swagger/ui/index");
                return response;
            }));
        }

        /// <summary>
        /// Instead of the Swagger UI page and its script and style assets, this stub serves one
        /// plain HTML list of document links at index, and 404 for every other asset path.
        /// </summary>
        private HttpResponseMessage UiIndex(HttpRequestMessage request, SwaggerUiConfig uiConfig)
        {
            if ((string)request.GetRouteData().Values["assetPath"] != "index")
                return request.CreateResponse(HttpStatusCode.NotFound);
            var versions = _docsConfig.GetVersions().Values.ToList();
            if (!uiConfig.DiscoveryUrlSelector)
                versions = versions.Take(1).ToList();
            var links = versions.Select(v =>
                $"<li><a href=\"/{_docsRouteTemplate.Replace("{apiVersion}", v.version)}\">{WebUtility.HtmlEncode(v.title)}</a></li>");
            var html = $"<!DOCTYPE html><html><head><title>API documentation</title></head><body><h1>API documentation</h1><ul>{string.Concat(links)}</ul></body></html>";
            return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(html, Encoding.UTF8, "text/html") };
        }
    }

    public static class SwaggerHttpConfigurationExtensions
    {
        public static SwaggerEnabledConfiguration EnableSwagger(this HttpConfiguration httpConfig, Action<SwaggerDocsConfig> configure = null) =>
            httpConfig.EnableSwagger("swagger/docs/{apiVersion}", configure);

        public static SwaggerEnabledConfiguration EnableSwagger(this HttpConfiguration httpConfig, string routeTemplate, Action<SwaggerDocsConfig> configure = null)
        {
            var docsConfig = new SwaggerDocsConfig();
            configure?.Invoke(docsConfig);
            var generator = new SwaggerGenerator(httpConfig, docsConfig);
            var jsonSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            httpConfig.Routes.MapHttpRoute("swagger_docs" + routeTemplate, routeTemplate, null, new { apiVersion = @".+" }, new DelegateHandler(request =>
            {
                var document = generator.GetSwagger(request, (string)request.GetRouteData().Values["apiVersion"]);
                if (document == null)
                    return request.CreateResponse(HttpStatusCode.NotFound);
                return new HttpResponseMessage(HttpStatusCode.OK)
                {
                    Content = new StringContent(JsonConvert.SerializeObject(document, jsonSettings), Encoding.UTF8, "application/json")
                };
            }));
            return new SwaggerEnabledConfiguration(httpConfig, routeTemplate, docsConfig);
        }
    }

    internal class DelegateHandler : HttpMessageHandler
    {
        private readonly Func<HttpRequestMessage, HttpResponseMessage> _handle;

        public DelegateHandler(Func<HttpRequestMessage, HttpResponseMessage> handle)
        {
            _handle = handle;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
            Task.FromResult(_handle(request));
    }
}
