// Stand-in for Autofac.Wcf: a service behavior whose instance provider resolves the service from the container
// (one lifetime scope per service instance, disposed when WCF releases it), and safe release of client channels.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Autofac.Builder;

namespace Autofac.Integration.Wcf
{
    public static class ServiceHostBaseExtensions
    {
        public static void AddDependencyInjectionBehavior<TContract>(this ServiceHostBase serviceHost, ILifetimeScope container)
            => serviceHost.AddDependencyInjectionBehavior(typeof(TContract), container);

        public static void AddDependencyInjectionBehavior(this ServiceHostBase serviceHost, Type contractType, ILifetimeScope container)
        {
            if (!container.IsRegistered(contractType))
                throw new ArgumentException($"The contract {contractType} is not registered in the container.", nameof(contractType));
            serviceHost.Description.Behaviors.Add(new AutofacDependencyInjectionServiceBehavior(container, contractType));
        }
    }

    public class AutofacDependencyInjectionServiceBehavior : IServiceBehavior
    {
        private readonly ILifetimeScope _container;
        private readonly Type _contractType;

        public AutofacDependencyInjectionServiceBehavior(ILifetimeScope container, Type contractType)
        {
            _container = container;
            _contractType = contractType;
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            var contractNames = serviceDescription.Endpoints.Where(e => _contractType.IsAssignableFrom(e.Contract.ContractType))
                .Select(e => e.Contract.Name).ToList();
            foreach (var dispatcher in serviceHostBase.ChannelDispatchers.OfType<ChannelDispatcher>())
                foreach (var endpoint in dispatcher.Endpoints.Where(e => contractNames.Contains(e.ContractName)))
                    endpoint.DispatchRuntime.InstanceProvider = new AutofacInstanceProvider(_container, _contractType);
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }

    public class AutofacInstanceProvider : IInstanceProvider
    {
        private readonly ILifetimeScope _container;
        private readonly Type _contractType;

        public AutofacInstanceProvider(ILifetimeScope container, Type contractType)
        {
            _container = container;
            _contractType = contractType;
        }

        public object GetInstance(InstanceContext instanceContext) => GetInstance(instanceContext, null);

        public object GetInstance(InstanceContext instanceContext, Message message)
        {
            var scope = new AutofacInstanceContext(_container.BeginLifetimeScope());
            instanceContext.Extensions.Add(scope);
            return scope.LifetimeScope.Resolve(_contractType);
        }

        public void ReleaseInstance(InstanceContext instanceContext, object instance)
        {
            var scope = instanceContext.Extensions.Find<AutofacInstanceContext>();
            if (scope == null)
                return;
            instanceContext.Extensions.Remove(scope);
            scope.LifetimeScope.Dispose();
        }
    }

    public class AutofacInstanceContext : IExtension<InstanceContext>
    {
        public AutofacInstanceContext(ILifetimeScope lifetimeScope)
        {
            LifetimeScope = lifetimeScope;
        }

        public ILifetimeScope LifetimeScope { get; }

        public void Attach(InstanceContext owner)
        {
        }

        public void Detach(InstanceContext owner)
        {
        }
    }

    public static class RegistrationExtensions
    {
        /// <summary>Releases a WCF channel by closing it, or aborting it when faulted or when closing fails.</summary>
        public static IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> UseWcfSafeRelease<TLimit, TActivatorData, TRegistrationStyle>(
            this IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> registration)
        {
            return registration.OnRelease(instance =>
            {
                if (!(instance is ICommunicationObject channel))
                    return;
                try
                {
                    if (channel.State == CommunicationState.Faulted)
                        channel.Abort();
                    else
                        channel.Close();
                }
                catch (Exception)
                {
                    channel.Abort();
                }
            });
        }
    }
}
