/*
 * Rewrites each Swagger path by replacing v{version} with the document's version, e.g.
 * api/v{version}/items becomes api/v1/items in the v1 document.
 */
using System.Linq;
using System.Web.Http.Description;
using Swashbuckle.Swagger;

namespace CoCon.Framework.Web
{
    public class SetVersionInPaths : IDocumentFilter
    {
        public void Apply(SwaggerDocument swaggerDoc, SchemaRegistry schemaRegistry, IApiExplorer apiExplorer)
        {
            swaggerDoc.paths = swaggerDoc.paths.ToDictionary(
                path => path.Key.Replace("v{version}", swaggerDoc.info.version),
                path => path.Value);
        }
    }
}
