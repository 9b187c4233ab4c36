// Stand-in for Nancy 1.x: the bootstrapper (conventions, modules, start-up hook), the engine that answers a
// request from static content or the modules' routes, the conventions and a small TinyIoC container.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Nancy.Bootstrapper;
using Nancy.Conventions;
using Nancy.TinyIoc;
using Nancy.ViewEngines;

namespace Nancy.Bootstrapper
{
    public interface INancyBootstrapper : IDisposable
    {
        void Initialise();
        INancyEngine GetEngine();
    }

    public interface INancyEngine
    {
        NancyContext HandleRequest(Request request);
    }

    public interface IPipelines
    {
    }

    public class ModuleRegistration
    {
        public ModuleRegistration(Type moduleType)
        {
            ModuleType = moduleType;
        }

        public Type ModuleType { get; }
    }
}

namespace Nancy
{
    public class DefaultNancyBootstrapper : INancyBootstrapper
    {
        private TinyIoCContainer _container;

        protected NancyConventions Conventions { get; private set; }

        /// <summary>Every NancyModule type in the loaded assemblies.</summary>
        protected virtual IEnumerable<ModuleRegistration> Modules =>
            AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a =>
            {
                try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
            }).Where(t => typeof(NancyModule).IsAssignableFrom(t) && !t.IsAbstract).Select(t => new ModuleRegistration(t));

        public void Initialise()
        {
            Conventions = new NancyConventions();
            ConfigureConventions(Conventions);
            _container = new TinyIoCContainer();
            // The pipelines passed to ApplicationStartup are empty, so this stub has none of
            // Nancy's BeforeRequest, AfterRequest or OnError hooks.
            ApplicationStartup(_container, new Pipelines());
        }

        /// <summary>Views are looked for as {viewName} and views/{viewName}; files under Content are served as they are.</summary>
        protected virtual void ConfigureConventions(NancyConventions nancyConventions)
        {
            // In this stub these defaults are added by this method, so an override that skips the
            // base call has no view locations and no Content folder. In Nancy, the defaults come
            // with the conventions object itself.
            nancyConventions.ViewLocationConventions.Add((viewName, model, context) => viewName);
            nancyConventions.ViewLocationConventions.Add((viewName, model, context) => "views/" + viewName);
            nancyConventions.StaticContentsConventions.Add(StaticContentConventionBuilder.AddDirectory("Content"));
        }

        protected virtual void ApplicationStartup(TinyIoCContainer container, IPipelines pipelines)
        {
        }

        public INancyEngine GetEngine() =>
            new NancyEngine(Conventions, Modules.Select(m => m.ModuleType).ToList(), _container, AppDomain.CurrentDomain.BaseDirectory);

        /// <summary>
        /// Nothing is disposed here, whereas Nancy's bootstrapper disposes its container.
        /// </summary>
        public void Dispose()
        {
        }

        private class Pipelines : IPipelines
        {
        }
    }

    internal class NancyEngine : INancyEngine
    {
        private readonly NancyConventions _conventions;
        private readonly IList<Type> _moduleTypes;
        private readonly TinyIoCContainer _container;
        private readonly string _rootPath;

        public NancyEngine(NancyConventions conventions, IList<Type> moduleTypes, TinyIoCContainer container, string rootPath)
        {
            _conventions = conventions;
            _moduleTypes = moduleTypes;
            _container = container;
            _rootPath = rootPath;
        }

        /// <summary>Static content first, then the first module route that matches; 404 otherwise. GET routes also answer HEAD.</summary>
        public NancyContext HandleRequest(Request request)
        {
            var context = new NancyContext { Request = request, Conventions = _conventions, RootPath = _rootPath };
            context.Response = _conventions.StaticContentsConventions.Select(c => c(context, _rootPath)).FirstOrDefault(r => r != null);
            if (context.Response != null)
                return context;

            var method = request.Method == "HEAD" ? "GET" : request.Method;
            foreach (var moduleType in _moduleTypes)
            {
                var module = (NancyModule)_container.Resolve(moduleType);
                module.Context = context;
                foreach (var route in module.Routes.Where(r => r.Method == method))
                {
                    // The first matching route, in module order and then declaration order, wins;
                    // Nancy instead scores every matching route and takes the best one.
                    var parameters = route.Match(request.Path);
                    if (parameters == null)
                        continue;
                    object result = route.Action(parameters);
                    // Only Response, string, HttpStatusCode and int results are sent. Any other
                    // model, which Nancy would negotiate into a view or JSON, throws
                    // NotSupportedException.
                    context.Response = result is Response response ? response
                        : result is string text ? text
                        : result is HttpStatusCode status ? status
                        : result is int code ? (Response)code
                        : throw new NotSupportedException($"A route returned {result?.GetType()}, which cannot be sent.");
                    return context;
                }
            }
            context.Response = HttpStatusCode.NotFound;
            return context;
        }
    }
}

namespace Nancy.Conventions
{
    public class NancyConventions
    {
        public IList<Func<string, object, ViewLocationContext, string>> ViewLocationConventions { get; } = new List<Func<string, object, ViewLocationContext, string>>();
        public IList<Func<NancyContext, string, Response>> StaticContentsConventions { get; } = new List<Func<NancyContext, string, Response>>();
    }

    public static class StaticContentConventionBuilder
    {
        private static readonly Dictionary<string, string> MimeTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { ".html", "text/html" }, { ".htm", "text/html" }, { ".js", "application/javascript" }, { ".css", "text/css" },
            { ".json", "application/json" }, { ".map", "application/json" }, { ".txt", "text/plain" }, { ".xml", "application/xml" },
            { ".png", "image/png" }, { ".jpg", "image/jpeg" }, { ".jpeg", "image/jpeg" }, { ".gif", "image/gif" }, { ".svg", "image/svg+xml" },
            { ".ico", "image/x-icon" }, { ".woff", "font/woff" }, { ".woff2", "font/woff2" }, { ".ttf", "font/ttf" }, { ".eot", "application/vnd.ms-fontobject" },
        };

        /// <summary>
        /// Requests under requestedPath are answered with the file at the same place under contentPath (default: requestedPath)
        /// when it exists there (and has an allowed extension, if any are given); paths leaving the folder are refused.
        /// </summary>
        public static Func<NancyContext, string, Response> AddDirectory(string requestedPath, string contentPath = null, params string[] allowedExtensions)
        {
            var prefix = "/" + requestedPath.Trim('/');
            var folder = (contentPath ?? requestedPath).Trim('/');
            return (context, rootPath) =>
            {
                var path = context.Request.Path;
                if (context.Request.Method != "GET" && context.Request.Method != "HEAD")
                    return null;
                if (!path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) || (prefix.Length > 1 && path.Length > prefix.Length && path[prefix.Length] != '/'))
                    return null;
                var relative = Uri.UnescapeDataString(path.Substring(prefix.Length)).TrimStart('/');
                var root = Path.GetFullPath(Path.Combine(rootPath, folder));
                var file = Path.GetFullPath(Path.Combine(root, relative));
                var extension = Path.GetExtension(file);
                if (!file.StartsWith(root + Path.DirectorySeparatorChar) || !File.Exists(file)
                    || (allowedExtensions.Length > 0 && !allowedExtensions.Any(e => string.Equals("." + e.TrimStart('.'), extension, StringComparison.OrdinalIgnoreCase))))
                    return null;
                return new Response
                {
                    ContentType = MimeTypes.TryGetValue(extension, out var mime) ? mime : "application/octet-stream",
                    Contents = s => { using (var f = File.OpenRead(file)) f.CopyTo(s); },
                };
            };
        }
    }
}

namespace Nancy.TinyIoc
{
    /// <summary>Registered instances, otherwise new objects built through their largest constructor.</summary>
    public class TinyIoCContainer
    {
        private readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();

        public void Register<T>(T instance) where T : class => _instances[typeof(T)] = instance;

        public T Resolve<T>() => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            if (_instances.TryGetValue(type, out var instance))
                return instance;
            if (type == typeof(TinyIoCContainer))
                return this;
            // The constructor with the most parameters is taken even when some of its parameters
            // cannot be resolved; TinyIoC picks the largest constructor it can satisfy.
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault()
                ?? throw new InvalidOperationException($"{type} has no public constructor.");
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }
    }
}
