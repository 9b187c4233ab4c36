// Stand-in for Swashbuckle.Core: builds the Swagger 2.0 document of one API version from Web API's ApiExplorer
// and runs the configured operation, schema and document filters over it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Description;
using Swashbuckle.Application;
using Swashbuckle.Swagger.Annotations;

namespace Swashbuckle.Swagger
{
    internal class SwaggerGenerator
    {
        private readonly HttpConfiguration _configuration;
        private readonly SwaggerDocsConfig _config;

        public SwaggerGenerator(HttpConfiguration configuration, SwaggerDocsConfig config)
        {
            _configuration = configuration;
            _config = config;
        }

        /// <summary>Null when the version is not one the configuration describes.</summary>
        public SwaggerDocument GetSwagger(HttpRequestMessage request, string apiVersion)
        {
            if (!_config.GetVersions().TryGetValue(apiVersion, out var info))
                return null;

            var xmlComments = _config.XmlCommentsPaths.Count == 0 ? null : new XmlComments(_config.XmlCommentsPaths);
            var registry = new SchemaRegistry(_configuration.Formatters.JsonFormatter?.SerializerSettings,
                _config.SchemaFilters.Select(f => f()).ToList(), xmlComments);
            var apiExplorer = _configuration.Services.GetApiExplorer();
            var operationFilters = _config.OperationFilters.Select(f => f()).ToList();

            var paths = new SortedDictionary<string, PathItem>();
            foreach (var description in apiExplorer.ApiDescriptions.Where(d => _config.VersionSupportResolver?.Invoke(d, apiVersion) ?? true))
            {
                var path = "/" + description.RelativePath.Split('?')[0];
                if (!paths.TryGetValue(path, out var pathItem))
                    paths[path] = pathItem = new PathItem();
                var operation = CreateOperation(description, path, registry, xmlComments);
                foreach (var filter in operationFilters)
                    filter.Apply(operation, registry, description);
                // When two actions share a path and method, the first one listed is kept and the
                // rest are dropped, though their operation filters have run; Swashbuckle throws
                // for such actions unless ResolveConflictingActions picks one. Methods other than
                // these seven are left out.
                switch (description.HttpMethod.Method.ToLowerInvariant())
                {
                    case "get": pathItem.get = pathItem.get ?? operation; break;
                    case "put": pathItem.put = pathItem.put ?? operation; break;
                    case "post": pathItem.post = pathItem.post ?? operation; break;
                    case "delete": pathItem.delete = pathItem.delete ?? operation; break;
                    case "options": pathItem.options = pathItem.options ?? operation; break;
                    case "head": pathItem.head = pathItem.head ?? operation; break;
                    case "patch": pathItem.patch = pathItem.patch ?? operation; break;
                }
            }

            var document = new SwaggerDocument
            {
                info = info,
                host = request.RequestUri.Authority,
                basePath = request.GetRequestContext()?.VirtualPathRoot ?? "/",
                schemes = new List<string> { request.RequestUri.Scheme },
                paths = paths,
                definitions = registry.Definitions,
            };
            foreach (var filter in _config.DocumentFilters.Select(f => f()))
                filter.Apply(document, registry, apiExplorer);
            return document;
        }

        private static Operation CreateOperation(ApiDescription description, string path, SchemaRegistry registry, XmlComments xmlComments)
        {
            var action = description.ActionDescriptor;
            var method = (action as ReflectedHttpActionDescriptor)?.MethodInfo;
            var operation = new Operation
            {
                tags = new List<string> { action.ControllerDescriptor.ControllerName },
                operationId = action.ControllerDescriptor.ControllerName + "_" + action.ActionName,
                summary = method == null ? null : xmlComments?.Summary(method),
                consumes = description.SupportedRequestBodyFormatters.SelectMany(f => f.SupportedMediaTypes).Select(m => m.MediaType).Distinct().ToList(),
                produces = description.SupportedResponseFormatters.SelectMany(f => f.SupportedMediaTypes).Select(m => m.MediaType).Distinct().ToList(),
                parameters = new List<Parameter>(),
                responses = new SortedDictionary<string, Response>(),
                deprecated = action.GetCustomAttributes<ObsoleteAttribute>().Any() ? true : (bool?)null,
            };

            foreach (var parameterDescription in description.ParameterDescriptions)
            {
                if (parameterDescription.Source == ApiParameterSource.Unknown)
                    continue;
                var parameterType = parameterDescription.ParameterDescriptor?.ParameterType ?? typeof(string);
                var parameter = new Parameter
                {
                    name = parameterDescription.Name,
                    description = parameterDescription.Documentation ?? (method == null ? null : xmlComments?.Param(method, parameterDescription.Name)),
                };
                if (parameterDescription.Source == ApiParameterSource.FromBody)
                {
                    parameter.@in = "body";
                    parameter.required = !(parameterDescription.ParameterDescriptor?.IsOptional ?? false);
                    parameter.schema = registry.GetOrRegister(parameterType);
                }
                else
                {
                    var inPath = path.Contains("{" + parameterDescription.Name + "}");
                    parameter.@in = inPath ? "path" : "query";
                    parameter.required = inPath || !(parameterDescription.ParameterDescriptor?.IsOptional ?? false);
                    var schema = registry.GetOrRegister(parameterType);
                    parameter.type = schema.type ?? "string";
                    parameter.format = schema.format;
                    parameter.items = schema.items;
                    parameter.@enum = schema.@enum;
                }
                operation.parameters.Add(parameter);
            }

            var declared = description.GetControllerAndActionAttributes<SwaggerResponseAttribute>().ToList();
            // Any declared 2xx response replaces the default 200 or 204 one, so a declared 201
            // alone gives only 201; in Swashbuckle the default stays beside declared responses
            // unless SwaggerResponseRemoveDefaults is applied.
            if (!declared.Any(r => r.StatusCode >= 200 && r.StatusCode < 300))
            {
                var responseType = description.ResponseDescription?.ResponseType ?? description.ResponseDescription?.DeclaredType;
                if (responseType == null || responseType == typeof(void))
                    operation.responses["204"] = new Response { description = "No Content" };
                else if (typeof(IHttpActionResult).IsAssignableFrom(responseType) || typeof(HttpResponseMessage).IsAssignableFrom(responseType))
                    operation.responses["200"] = new Response { description = "OK" };
                else
                    operation.responses["200"] = new Response { description = "OK", schema = registry.GetOrRegister(responseType) };
            }
            foreach (var response in declared)
                operation.responses[response.StatusCode.ToString()] = new Response
                {
                    description = response.Description ?? ((HttpStatusCode)response.StatusCode).ToString(),
                    schema = response.Type == null ? null : registry.GetOrRegister(response.Type),
                };
            return operation;
        }
    }
}
