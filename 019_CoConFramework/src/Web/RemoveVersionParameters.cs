/*
 * Drops each operation's version route parameter, whose value SetVersionInPaths writes into the
 * path; Single throws unless exactly one such parameter exists.
 */
using System.Linq;
using System.Web.Http.Description;
using Swashbuckle.Swagger;

namespace CoCon.Framework.Web
{
    public class RemoveVersionParameters : IOperationFilter
    {
        public void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription)
        {
            var versionParameter = operation.parameters.Single(p => p.name == "version");
            operation.parameters.Remove(versionParameter);
        }
    }
}
