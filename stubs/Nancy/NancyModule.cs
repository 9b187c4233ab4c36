// Stand-in for Nancy 1.x: modules declare routes as Get["/path/{name}"] = parameters => ...; a view is a file
// found through the view location conventions (.html, .htm, .sshtml), sent as it is, or a 404 when absent.
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Text;
using Nancy.ViewEngines;

namespace Nancy
{
    public abstract class NancyModule
    {
        private readonly List<Route> _routes = new List<Route>();

        protected NancyModule() : this("") { }

        protected NancyModule(string modulePath)
        {
            ModulePath = modulePath;
            Get = new RouteBuilder("GET", this);
            Post = new RouteBuilder("POST", this);
            Put = new RouteBuilder("PUT", this);
            Delete = new RouteBuilder("DELETE", this);
            View = new ViewRenderer(this);
        }

        public string ModulePath { get; }
        public NancyContext Context { get; set; }
        public RouteBuilder Get { get; }
        public RouteBuilder Post { get; }
        public RouteBuilder Put { get; }
        public RouteBuilder Delete { get; }
        public ViewRenderer View { get; }
        internal IEnumerable<Route> Routes => _routes;

        public class RouteBuilder
        {
            private readonly string _method;
            private readonly NancyModule _module;

            public RouteBuilder(string method, NancyModule module)
            {
                _method = method;
                _module = module;
            }

            public Func<dynamic, dynamic> this[string path]
            {
                set => _module._routes.Add(new Route(_method, _module.ModulePath.TrimEnd('/') + "/" + path.TrimStart('/'), value));
            }
        }
    }

    internal class Route
    {
        private readonly string[] _segments;

        public Route(string method, string path, Func<dynamic, dynamic> action)
        {
            Method = method;
            _segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            Action = action;
        }

        public string Method { get; }
        public Func<dynamic, dynamic> Action { get; }

        /// <summary>Literal segments, {name} for one segment and {name*} for the rest of the path (one segment or more).</summary>
        public DynamicDictionary Match(string path)
        {
            var parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            var parameters = new DynamicDictionary();
            for (var i = 0; i < _segments.Length; i++)
            {
                var segment = _segments[i];
                var capture = segment.StartsWith("{") && segment.EndsWith("}") ? segment.Substring(1, segment.Length - 2) : null;
                if (capture != null && capture.EndsWith("*"))
                {
                    if (i != _segments.Length - 1 || parts.Length <= i)
                        return null;
                    parameters[capture.TrimEnd('*')] = string.Join("/", parts.Skip(i));
                    return parameters;
                }
                if (i >= parts.Length)
                    return null;
                if (capture != null)
                    parameters[capture] = Uri.UnescapeDataString(parts[i]);
                else if (!string.Equals(segment, parts[i], StringComparison.OrdinalIgnoreCase))
                    return null;
            }
            return parts.Length == _segments.Length ? parameters : null;
        }
    }

    public class DynamicDictionary : DynamicObject
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string name]
        {
            get => _values.TryGetValue(name, out var value) ? value : null;
            set => _values[name] = value;
        }

        public IEnumerable<string> Keys => _values.Keys;

        /// <summary>
        /// A member gives the stored object itself, or null when the name is absent. Nancy's
        /// DynamicDictionary wraps each value in a DynamicDictionaryValue instead, so HasValue and
        /// its conversions are not available here.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            result = this[binder.Name];
            return true;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            this[binder.Name] = value;
            return true;
        }
    }

    public class ViewRenderer
    {
        private static readonly string[] Extensions = { "html", "htm", "sshtml" };

        private readonly NancyModule _module;

        public ViewRenderer(NancyModule module)
        {
            _module = module;
        }

        public Response this[string viewName] => this[viewName, null];

        public Response this[string viewName, dynamic model]
        {
            get
            {
                var context = _module.Context;
                var locationContext = new ViewLocationContext { ModulePath = _module.ModulePath, Context = context };
                foreach (var convention in context.Conventions.ViewLocationConventions)
                {
                    var location = convention(viewName, (object)model, locationContext);
                    if (string.IsNullOrEmpty(location))
                        continue;
                    // The model only reaches the conventions. The file's bytes go out unchanged,
                    // so markup in an .sshtml view is not filled in from the model as Nancy's
                    // SuperSimpleViewEngine would do it.
                    var file = Extensions.Select(e => Path.Combine(context.RootPath, location + "." + e)).FirstOrDefault(File.Exists);
                    if (file != null)
                        return new Response { ContentType = "text/html", Contents = s => { var bytes = File.ReadAllBytes(file); s.Write(bytes, 0, bytes.Length); } };
                }
                // When no convention finds a file, this gives a 404 response, where Nancy's view
                // factory throws a ViewNotFoundException.
                return new Response { StatusCode = HttpStatusCode.NotFound };
            }
        }
    }
}

namespace Nancy.ViewEngines
{
    public class ViewLocationContext
    {
        public string ModulePath { get; set; }
        public NancyContext Context { get; set; }
    }
}
