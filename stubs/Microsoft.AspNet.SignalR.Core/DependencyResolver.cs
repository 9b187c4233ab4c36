// Stand-in for Microsoft.AspNet.SignalR.Core: the dependency resolver SignalR takes its services from
// (a JSON serializer by default) and the hub configuration.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Microsoft.AspNet.SignalR
{
    public interface IDependencyResolver : IDisposable
    {
        object GetService(Type serviceType);
        IEnumerable<object> GetServices(Type serviceType);
        void Register(Type serviceType, Func<object> activator);
        void Register(Type serviceType, IEnumerable<Func<object>> activators);
    }

    public class DefaultDependencyResolver : IDependencyResolver
    {
        private readonly Dictionary<Type, IList<Func<object>>> _resolvers = new Dictionary<Type, IList<Func<object>>>();

        public DefaultDependencyResolver()
        {
            var serializer = new Lazy<JsonSerializer>(JsonSerializer.CreateDefault);
            // Only the JSON serializer is registered here, while SignalR's own resolver also
            // registers its message bus, connection manager, hub manager and its other services.
            Register(typeof(JsonSerializer), () => serializer.Value);
        }

        public virtual object GetService(Type serviceType) =>
            _resolvers.TryGetValue(serviceType, out var activators) ? activators.Last()() : null;

        public virtual IEnumerable<object> GetServices(Type serviceType) =>
            _resolvers.TryGetValue(serviceType, out var activators) ? activators.Select(a => a()).ToList() : null;

        public virtual void Register(Type serviceType, Func<object> activator) => Register(serviceType, new[] { activator });

        public virtual void Register(Type serviceType, IEnumerable<Func<object>> activators)
        {
            if (!_resolvers.TryGetValue(serviceType, out var list))
                _resolvers[serviceType] = list = new List<Func<object>>();
            foreach (var activator in activators)
                list.Add(activator);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This is empty here, while SignalR's resolver disposes the disposable services it
        /// created.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public static class DependencyResolverExtensions
    {
        public static T Resolve<T>(this IDependencyResolver resolver) => (T)resolver.GetService(typeof(T));
    }

    public class HubConfiguration
    {
        public IDependencyResolver Resolver { get; set; } = new DefaultDependencyResolver();
        public bool EnableDetailedErrors { get; set; }
        public bool EnableJavaScriptProxies { get; set; } = true;
    }
}
