// Stand-in for Caliburn.Micro.Autofac: a bootstrapper whose IoC is an Autofac container holding the selected
// assemblies' view models (names ending in ViewModel) and views (ending in View), a window manager and an event
// aggregator (unless the application registers its own), and what ConfigureContainer adds.
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;

namespace Caliburn.Micro.Autofac
{
    public class AutofacBootstrapper<TRootViewModel> : BootstrapperBase
    {
        protected IContainer Container { get; private set; }

        /// <summary>When true only types in namespaces ending in ViewModels / Views are registered.</summary>
        public bool EnforceNamespaceConvention { get; set; }

        public bool AutoSubscribeEventAggegatorHandlers { get; set; }

        protected virtual void ConfigureBootstrapper()
        {
            EnforceNamespaceConvention = true;
            AutoSubscribeEventAggegatorHandlers = false;
        }

        protected override void Configure()
        {
            ConfigureBootstrapper();
            var builder = new ContainerBuilder();
            var assemblies = AssemblySource.Instance.ToArray();
            builder.RegisterAssemblyTypes(assemblies)
                .Where(type => type.Name.EndsWith("ViewModel") && !type.IsAbstract
                               && (!EnforceNamespaceConvention || (type.Namespace ?? "").EndsWith("ViewModels")))
                .AsSelf()
                .InstancePerDependency();
            builder.RegisterAssemblyTypes(assemblies)
                .Where(type => type.Name.EndsWith("View") && !type.IsAbstract
                               && (!EnforceNamespaceConvention || (type.Namespace ?? "").EndsWith("Views")))
                .AsSelf()
                .InstancePerDependency();
            builder.Register<IWindowManager>(c => new WindowManager()).InstancePerLifetimeScope().PreserveExistingDefaults();
            builder.Register<IEventAggregator>(c => new EventAggregator()).SingleInstance().PreserveExistingDefaults();
            if (AutoSubscribeEventAggegatorHandlers)
                builder.RegisterCallback(registry => registry.Registered += (s, e) =>
                {
                    if (typeof(IHandle).IsAssignableFrom(e.ComponentRegistration.Activator.LimitType))
                        e.ComponentRegistration.Activated += (o, args) => args.Context.Resolve<IEventAggregator>().Subscribe(args.Instance);
                });
            ConfigureContainer(builder);
            Container = builder.Build();
        }

        protected virtual void ConfigureContainer(ContainerBuilder builder) { }

        protected override object GetInstance(Type service, string key)
        {
            object instance;
            if (string.IsNullOrWhiteSpace(key))
            {
                if (Container.TryResolve(service, out instance))
                    return instance;
            }
            else if (Container.TryResolveNamed(key, service, out instance))
            {
                return instance;
            }
            throw new Exception($"Could not locate any instances of contract {key ?? service.Name}.");
        }

        protected override IEnumerable<object> GetAllInstances(Type service)
            => Container.Resolve(typeof(IEnumerable<>).MakeGenericType(service)) as IEnumerable<object>;

        protected override void BuildUp(object instance) => Container.InjectProperties(instance);
    }
}
