/*
 * Renders the index view for the root and for every other path, passing route parameters as the
 * model.
 */
using Nancy;

namespace CoCon.Framework.Web
{
    public class RootNancyModule : NancyModule
    {
        public RootNancyModule()
        {
            Get["/"] = Get["{all*}"] = parameters =>
            {
                return View["index", parameters];
            };
        }
    }
}
