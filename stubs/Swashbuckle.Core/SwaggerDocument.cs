// Stand-in for Swashbuckle.Core: the Swagger 2.0 document model (lower-case names as in the Swagger JSON),
// the filter interfaces, and the attributes controllers use to describe their responses.
using System;
using System.Collections.Generic;
using System.Net;
using System.Linq;
using System.Web.Http.Controllers;
using System.Web.Http.Description;
using Newtonsoft.Json;

namespace Swashbuckle.Swagger
{
    /// <summary>
    /// Unlike Swashbuckle's SwaggerDocument, this one has no securityDefinitions, security,
    /// consumes, produces or tags at document level.
    /// </summary>
    public class SwaggerDocument
    {
        public string swagger = "2.0";
        public Info info;
        public string host;
        public string basePath;
        public IList<string> schemes;
        public IDictionary<string, PathItem> paths;
        public IDictionary<string, Schema> definitions;
    }

    public class Info
    {
        public string version;
        public string title;
        public string description;
    }

    public class PathItem
    {
        public Operation get;
        public Operation put;
        public Operation post;
        public Operation delete;
        public Operation options;
        public Operation head;
        public Operation patch;
    }

    public class Operation
    {
        public IList<string> tags;
        public string summary;
        public string description;
        public string operationId;
        public IList<string> consumes;
        public IList<string> produces;
        public IList<Parameter> parameters;
        public IDictionary<string, Response> responses;
        public bool? deprecated;
    }

    public class Parameter
    {
        public string name;
        public string @in;
        public string description;
        public bool? required;
        public Schema schema;
        public string type;
        public string format;
        public Schema items;
        public IList<object> @enum;
    }

    /// <summary>
    /// Only part of the Swagger 2.0 schema fields is modelled here: there is no allOf, readOnly,
    /// minimum or maximum, so filters cannot set those as they can on Swashbuckle's Schema.
    /// </summary>
    public class Schema
    {
        [JsonProperty("$ref")]
        public string @ref;
        public string title;
        public string description;
        public string type;
        public string format;
        public Schema items;
        public IDictionary<string, Schema> properties;
        public IList<string> required;
        public Schema additionalProperties;
        public IList<object> @enum;
        public object example;
    }

    public class Response
    {
        public string description;
        public Schema schema;
    }

    public interface IOperationFilter
    {
        void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription);
    }

    public interface ISchemaFilter
    {
        void Apply(Schema schema, SchemaRegistry schemaRegistry, Type type);
    }

    public interface IDocumentFilter
    {
        void Apply(SwaggerDocument swaggerDoc, SchemaRegistry schemaRegistry, IApiExplorer apiExplorer);
    }

    public static class ApiDescriptionExtensions
    {
        /// <summary>The attributes of type T on the action's controller and on the action.</summary>
        public static IEnumerable<T> GetControllerAndActionAttributes<T>(this ApiDescription apiDescription) where T : class =>
            apiDescription.ActionDescriptor.ControllerDescriptor.GetCustomAttributes<T>(true)
                .Concat(apiDescription.ActionDescriptor.GetCustomAttributes<T>(true));
    }
}

namespace Swashbuckle.Swagger.Annotations
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class SwaggerResponseAttribute : Attribute
    {
        public SwaggerResponseAttribute(HttpStatusCode statusCode, string description = null, Type type = null)
        {
            StatusCode = (int)statusCode;
            Description = description;
            Type = type;
        }

        public int StatusCode { get; }
        public string Description { get; set; }
        public Type Type { get; set; }
    }
}
