// Stand-in for Autofac.SignalR: SignalR's dependency resolver that takes services from the Autofac container
// first and falls back to SignalR's own defaults.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNet.SignalR;

namespace Autofac.Integration.SignalR
{
    public class AutofacDependencyResolver : DefaultDependencyResolver
    {
        public AutofacDependencyResolver(ILifetimeScope lifetimeScope)
        {
            LifetimeScope = lifetimeScope ?? throw new ArgumentNullException(nameof(lifetimeScope));
        }

        public ILifetimeScope LifetimeScope { get; }

        public override object GetService(Type serviceType) =>
            LifetimeScope.ResolveOptional(serviceType) ?? base.GetService(serviceType);

        public override IEnumerable<object> GetServices(Type serviceType)
        {
            var services = ((IEnumerable<object>)LifetimeScope.Resolve(typeof(IEnumerable<>).MakeGenericType(serviceType))).ToList();
            return services.Count > 0 ? services : base.GetServices(serviceType);
        }
    }
}
