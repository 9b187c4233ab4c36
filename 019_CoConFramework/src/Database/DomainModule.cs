/*
 * An Autofac module that registers the database context once per lifetime scope, both as
 * IDbContext and as itself. It also registers MediatR's Mediator per lifetime scope, together with
 * a ServiceFactory that resolves from the container, and every request and notification handler
 * found by scanning.
 */
using System;
using System.Linq;
using Autofac;
using MediatR;

namespace CoCon.Framework.Database
{
    /// <summary>
    /// The domain: the database context, and MediatR with the request and notification handlers
    /// of every loaded assembly that uses it.
    /// </summary>
    public class DomainModule : ModuleBase
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<CoConDbContext>().As<IDbContext>().AsSelf().InstancePerLifetimeScope();

            builder.RegisterType<Mediator>().As<IMediator>().InstancePerLifetimeScope();
            builder.Register<ServiceFactory>(context =>
            {
                // The context passed to the lambda is only valid during this resolve, so
                // IComponentContext is resolved from it to give the returned delegate a container
                // it can still use later.
                var c = context.Resolve<IComponentContext>();
                return t => c.Resolve(t);
            });

            var mediatR = typeof(IMediator).Assembly.GetName().Name;
            // Only assemblies already loaded when Load runs are scanned, and dynamic ones are
            // skipped. Handlers in an assembly loaded afterwards are not registered.
            var assemblies = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == mediatR))
                .ToArray();
            builder.RegisterAssemblyTypes(assemblies).AsClosedTypesOf(typeof(IRequestHandler<,>));
            builder.RegisterAssemblyTypes(assemblies).AsClosedTypesOf(typeof(INotificationHandler<>));
        }
    }
}
