/*
 * Configures Nancy to serve files under the web folder as static content from the root, and
 * registers RootNancyModule as its only route module.
 */
using System.Collections.Generic;
using Nancy;
using Nancy.Bootstrapper;
using Nancy.Conventions;

namespace CoCon.Framework.Web
{
    public class CustomNancyBootstrapper : DefaultNancyBootstrapper
    {
        protected override void ApplicationStartup(Nancy.TinyIoc.TinyIoCContainer container, IPipelines pipelines)
        {
            base.ApplicationStartup(container, pipelines);

            // Inserted at index 0, web/{viewName} is tried before other view locations, e.g. index
            // resolves to web/index first.
            Conventions.ViewLocationConventions.Insert(0, (viewName, model, context) => $"web/{viewName}");
        }

        protected override void ConfigureConventions(NancyConventions nancyConventions)
        {
            base.ConfigureConventions(nancyConventions);
            nancyConventions.StaticContentsConventions.Add(StaticContentConventionBuilder.AddDirectory("/", "web"));
        }

        protected override IEnumerable<ModuleRegistration> Modules => new[]
        {
            new ModuleRegistration(typeof(RootNancyModule))
        };
    }
}
