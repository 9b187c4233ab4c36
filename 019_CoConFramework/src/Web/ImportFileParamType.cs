/*
 * Swagger operation filter that turns an action marked with SwaggerFormAttribute into a file
 * upload. Its documented parameters are replaced by one required form-data file field, named and
 * described by the attribute, and multipart/form-data is added to the accepted content types.
 */
using System.Collections.Generic;
using System.Web.Http.Description;
using Swashbuckle.Swagger;

namespace CoCon.Framework.Web
{
    public class ImportFileParamType : IOperationFilter
    {
        public void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription)
        {
            var attributes = apiDescription.GetControllerAndActionAttributes<SwaggerFormAttribute>();
            foreach (var attr in attributes)
            {
                operation.parameters = new List<Parameter>
                {
                    new Parameter
                    {
                        description = attr.Description,
                        name = attr.Name,
                        @in = "formData",
                        required = true,
                        type = "file"
                    }
                };
                operation.consumes.Add("multipart/form-data");
            }
        }
    }
}
