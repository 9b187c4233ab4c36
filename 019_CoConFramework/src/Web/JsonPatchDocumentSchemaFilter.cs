/*
 * Gives every closed JsonPatchDocument<T> schema in the Swagger document an example body: an array
 * holding one replace operation with sample path and value.
 */
using Microsoft.AspNetCore.JsonPatch;
using Swashbuckle.Swagger;
using System;

namespace CoCon.Framework.Web
{
    public class JsonPatchDocumentSchemaFilter : ISchemaFilter
    {
        public void Apply(Schema schema, SchemaRegistry schemaRegistry, Type type)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(JsonPatchDocument<>))
            {
                schema.example = new[] {
                    new Microsoft.AspNetCore.JsonPatch.Operations.Operation { op = "replace", path = "/SamplePath", value = "UpdatedValue" }
                };
            }
        }
    }
}
