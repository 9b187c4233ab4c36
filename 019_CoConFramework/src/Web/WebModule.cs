/*
 * Serves the HTTP side of the application from one OWIN pipeline. Load runs while Application
 * builds the container; it creates the Web API configuration and registers what Startup later
 * resolves. Start listens on the Web.Url setting. Startup wires CORS, logging, Autofac, versioned
 * Web API, JSON and Swagger, then SignalR and Nancy. Stop disposes the server.
 */
using Autofac;
using Autofac.Integration.SignalR;
using Autofac.Integration.WebApi;
using Microsoft.AspNet.SignalR;
using Microsoft.Owin.Cors;
using Microsoft.Owin.Hosting;
using Microsoft.Web.Http;
using Microsoft.Web.Http.Description;
using Microsoft.Web.Http.Versioning;
using Nancy.Bootstrapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using Owin;
using Swashbuckle.Application;
using System;
using System.Collections.Generic;
using System.Net.Http.Formatting;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;
using System.Web.Http.Description;

namespace CoCon.Framework.Web
{
    public partial class WebModule : ModuleBase
    {
        /// <summary>
        /// Created on first use and shared by all instances; Load reads it before Start, so the
        /// container's serializer and the Web API formatter share the same settings.
        /// </summary>
        private static JsonSerializerSettings _jsonSerializerSettings;

        HttpConfiguration _configuration;
        IDisposable _webApp;

        /// <summary>
        /// Reported by Application when startup fails with an HttpListenerException; the address
        /// actually listened on comes from Web.Url.
        /// </summary>
        public override int Port { get { return 9000; } }

        protected override void Load(ContainerBuilder builder)
        {
            _configuration = new HttpConfiguration();

            builder.RegisterType<CustomNancyBootstrapper>().As<INancyBootstrapper>();
            // A JsonSerializer resolved from the container, as SignalR does through its resolver,
            // uses the shared settings.
            builder.RegisterInstance(JsonSerializer.Create(JsonSerializerSettings));
            builder.RegisterType<AutofacDependencyResolver>().As<IDependencyResolver>().SingleInstance();
            // Lets Autofac inject properties into Web API filter attributes; this needs the
            // configuration, which is why it is created in Load.
            builder.RegisterWebApiFilterProvider(_configuration);
        }

        public override void Start(IApplicationContext context)
        {
            var hostAt = context.Config.GetAppSetting("Web.Url").Value;
            // Startup runs during this call to build the pipeline, and a listener failure throws
            // here into Application.Start; Stop disposes the returned handle to shut the server
            // down.
            _webApp = WebApp.Start(hostAt, builder => Startup(builder, context));
            context.Logger.Info($"Hosting at {hostAt}");
        }

        public override void Stop()
        {
            _webApp.Dispose();
        }

        private void Startup(IAppBuilder appBuilder, IApplicationContext context)
        {
            // Middleware runs in registration order, so CORS and request logging apply before any
            // handler sees the request.
            appBuilder.UseCors(CorsOptions.AllowAll);
            appBuilder.Use<LoggingMiddleware>();
            appBuilder.UseAutofacMiddleware(context.Container);

            _configuration.DependencyResolver = new AutofacWebApiDependencyResolver(context.Container);
            // Web API looks for controllers in every loaded assembly; under Mono the legacy proxy's data contracts,
            // whose fields are WPF types, cannot load there, and such a type is no controller.
            _configuration.Services.Replace(typeof(IHttpControllerTypeResolver), new DefaultHttpControllerTypeResolver(IsControllerType));
            _configuration.Filters.Add(new ValidateModelAttribute());
            ConfigureApiVersioning();
            ConfigureJsonFormatting();
            ConfigureSwagger(context);

            appBuilder.UseWebApi(_configuration);

            ConfigureSignalR(appBuilder, context);
            // Nancy's module catches every path, so it is added after Web API and SignalR.
            ConfigureNancy(appBuilder, context);
        }

        private static bool IsControllerType(Type type)
        {
            try
            {
                // The name first: under Mono a type that failed to load once can't be used by the proxy either.
                return type.Name.EndsWith("Controller", StringComparison.OrdinalIgnoreCase)
                    && type.IsClass && type.IsVisible && !type.IsAbstract && typeof(IHttpController).IsAssignableFrom(type);
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        private static void ConfigureSignalR(IAppBuilder appBuilder, IApplicationContext context)
        {
            var config = new HubConfiguration { Resolver = context.Container.Resolve<IDependencyResolver>() };
            appBuilder.MapSignalR("/signalr", config);
        }

        private static void ConfigureNancy(IAppBuilder appBuilder, IApplicationContext context)
        {
            appBuilder.UseNancy(config =>
            {
                config.Bootstrapper = context.Container.Resolve<INancyBootstrapper>();
            });
        }

        private void ConfigureSwagger(IApplicationContext context)
        {
            // Groups actions by version, e.g. API version 1.0 gives group v1 and 2.1 gives v2.1.
            var apiExplorer = _configuration.AddVersionedApiExplorer(o => o.GroupNameFormat = "'v'VVV");

            _configuration
                .EnableSwagger("{apiVersion}/swagger", swagger =>
                {
                    // An action belongs to a Swagger document when its group name equals that
                    // document's version.
                    swagger.MultipleApiVersions(
                        (apiDescription, version) => apiDescription.GetGroupName() == version,
                        info =>
                        {
                            foreach (ApiDescriptionGroup description in apiExplorer.ApiDescriptions)
                            {
                                // Titles join the Web.Api.Title setting and the version, e.g.
                                // title Orders and version 1.0 give Orders 1.0.
                                info.Version(description.Name, $"{context.Config.GetAppSetting("Web.Api.Title").Value} {description.ApiVersion}");
                            }
                        }
                    );
                    swagger.SchemaFilter<JsonPatchDocumentSchemaFilter>();
                    ConfigureSwaggerDocs(swagger, context);
                })
                .EnableSwaggerUi(swagger => swagger.EnableDiscoveryUrlSelector());
        }

        private void ConfigureSwaggerDocs(SwaggerDocsConfig c, IApplicationContext context)
        {
            c.DocumentFilter<SetVersionInPaths>();
            c.OperationFilter<RemoveVersionParameters>();
            c.OperationFilter<ImportFileParamType>();

            // Each module may add its own settings; ModuleBase's default adds its assembly's XML
            // comments when the file exists.
            foreach (var module in context.Modules)
                module.ConfigureSwagger(c);
        }

        private void ConfigureJsonFormatting()
        {
            // Clearing first leaves JSON as the only formatter, so every response body is JSON.
            _configuration.Formatters.Clear();
            _configuration.Formatters.Add(new JsonMediaTypeFormatter());
            _configuration.Formatters.JsonFormatter.SerializerSettings = JsonSerializerSettings;
        }

        /// <summary>
        /// Compact output, camel-cased names except for SignalR's own types, and enums as
        /// camel-cased strings, e.g. FirstItem becomes firstItem.
        /// </summary>
        private static JsonSerializerSettings JsonSerializerSettings => _jsonSerializerSettings ??
            (_jsonSerializerSettings = new JsonSerializerSettings
            {
                Formatting = Formatting.None,
                ContractResolver = new SignalRContractResolver(),
                Converters = new List<JsonConverter> { new StringEnumConverter { CamelCaseText = true } }
            });
    }
}
