// Stand-in for the OWIN library's IAppBuilder (package Owin) and Microsoft.Owin's Use/Run/Map extensions.
// A pipeline here is a chain of OwinMiddleware; Build returns its first element.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Owin;

namespace Owin
{
    public interface IAppBuilder
    {
        IDictionary<string, object> Properties { get; }

        /// <summary>Adds a middleware: an OwinMiddleware type (built with the next one and args) or a Func&lt;OwinMiddleware, OwinMiddleware&gt;.</summary>
        IAppBuilder Use(object middleware, params object[] args);

        /// <summary>Builds the pipeline; returnType must be OwinMiddleware.</summary>
        object Build(Type returnType);

        /// <summary>A new, empty pipeline sharing these properties (for branches).</summary>
        IAppBuilder New();
    }

    public static class AppBuilderUseExtensions
    {
        public static IAppBuilder Use<T>(this IAppBuilder app, params object[] args) => app.Use(typeof(T), args);

        public static IAppBuilder Use(this IAppBuilder app, Func<IOwinContext, Func<Task>, Task> handler)
            => app.Use(new Func<OwinMiddleware, OwinMiddleware>(next => new LambdaMiddleware(next, ctx => handler(ctx, () => next.Invoke(ctx)))));

        public static void Run(this IAppBuilder app, Func<IOwinContext, Task> handler)
            => app.Use(new Func<OwinMiddleware, OwinMiddleware>(next => new LambdaMiddleware(next, handler)));

        private class LambdaMiddleware : OwinMiddleware
        {
            private readonly Func<IOwinContext, Task> _handler;
            public LambdaMiddleware(OwinMiddleware next, Func<IOwinContext, Task> handler) : base(next) { _handler = handler; }
            public override Task Invoke(IOwinContext context) => _handler(context);
        }
    }

    public static class MapExtensions
    {
        /// <summary>Requests whose path starts with pathMatch go to the branch (with the prefix moved to PathBase); others go on.</summary>
        public static IAppBuilder Map(this IAppBuilder app, string pathMatch, Action<IAppBuilder> configuration)
        {
            var branchBuilder = app.New();
            configuration(branchBuilder);
            var branch = (OwinMiddleware)branchBuilder.Build(typeof(OwinMiddleware));
            return app.Use(new Func<OwinMiddleware, OwinMiddleware>(next => new MapMiddleware(next, pathMatch.TrimEnd('/'), branch)));
        }

        private class MapMiddleware : OwinMiddleware
        {
            private readonly string _pathMatch;
            private readonly OwinMiddleware _branch;
            public MapMiddleware(OwinMiddleware next, string pathMatch, OwinMiddleware branch) : base(next) { _pathMatch = pathMatch; _branch = branch; }

            public override async Task Invoke(IOwinContext context)
            {
                var path = context.Request.Path;
                if (!path.StartsWith(_pathMatch, StringComparison.OrdinalIgnoreCase)
                    || (path.Length > _pathMatch.Length && path[_pathMatch.Length] != '/'))
                {
                    await Next.Invoke(context);
                    return;
                }
                var pathBase = context.Request.PathBase;
                context.Request.PathBase = pathBase + _pathMatch;
                context.Request.Path = path.Substring(_pathMatch.Length);
                try { await _branch.Invoke(context); }
                finally
                {
                    context.Request.PathBase = pathBase;
                    context.Request.Path = path;
                }
            }
        }
    }
}
