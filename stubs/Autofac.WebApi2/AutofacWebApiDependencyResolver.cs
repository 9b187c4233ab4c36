// Stand-in for Autofac.WebApi2: Web API's dependency resolver over an Autofac container; each request gets a
// lifetime scope tagged as the request scope, so InstancePerRequest components live as long as the request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http.Dependencies;
using Autofac.Core.Lifetime;

namespace Autofac.Integration.WebApi
{
    public class AutofacWebApiDependencyResolver : IDependencyResolver
    {
        private readonly ILifetimeScope _container;
        private readonly IDependencyScope _rootScope;

        public AutofacWebApiDependencyResolver(ILifetimeScope container)
        {
            _container = container ?? throw new ArgumentNullException(nameof(container));
            _rootScope = new AutofacWebApiDependencyScope(container);
        }

        public ILifetimeScope Container => _container;

        public object GetService(Type serviceType) => _rootScope.GetService(serviceType);

        public IEnumerable<object> GetServices(Type serviceType) => _rootScope.GetServices(serviceType);

        public IDependencyScope BeginScope() =>
            new AutofacWebApiDependencyScope(_container.BeginLifetimeScope(MatchingScopeLifetimeTags.RequestLifetimeScopeTag));

        public void Dispose()
        {
        }
    }

    public class AutofacWebApiDependencyScope : IDependencyScope
    {
        public AutofacWebApiDependencyScope(ILifetimeScope lifetimeScope)
        {
            LifetimeScope = lifetimeScope;
        }

        public ILifetimeScope LifetimeScope { get; }

        public object GetService(Type serviceType) => LifetimeScope.ResolveOptional(serviceType);

        public IEnumerable<object> GetServices(Type serviceType)
        {
            if (!LifetimeScope.IsRegistered(serviceType))
                return Enumerable.Empty<object>();
            return (IEnumerable<object>)LifetimeScope.Resolve(typeof(IEnumerable<>).MakeGenericType(serviceType));
        }

        public void Dispose() => LifetimeScope.Dispose();
    }
}
