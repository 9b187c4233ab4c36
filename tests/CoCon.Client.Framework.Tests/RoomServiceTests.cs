/*
 * Hosts the room service's SystemHealthService on a net.tcp ServiceHost and drives the client's
 * SystemHealthViewModel through a generated WCF proxy. Each test instance takes its own port from
 * a shared static counter, so hosts from different instances do not share an address. Dispose
 * aborts every host that was opened. WaitFor polls a condition, because the view model loads and
 * clears asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Caliburn.Micro;
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.Diagnostics;
using CoCon.Diagnostics.Events;
using CoCon.Framework.Events.Application;
using CoCon.Framework.SystemRequirement;
using WcfClientProxyGenerator;
using Xunit;
using Svc = CoCon.Client.Framework.Services;

namespace CoCon.Client.Framework.Tests
{
    /// <summary>The framework's view models against the room service's own classes on a net.tcp host.</summary>
    public class RoomServiceTests : IDisposable
    {
        /// <summary>
        /// The counter is static and shared; Interlocked.Increment runs before the value is used,
        /// so the first instance gets port 5721.
        /// </summary>
        private static int _port = 5720;
        private readonly string _address = $"net.tcp://127.0.0.1:{Interlocked.Increment(ref _port)}/";
        private readonly List<ServiceHost> _hosts = new List<ServiceHost>();
        private readonly ApplicationEventPublisher _publisher = new ApplicationEventPublisher(new ContainerBuilder().Build());

        /// <summary>
        /// Abort closes each host at once without waiting for open calls to finish.
        /// </summary>
        public void Dispose() => _hosts.ForEach(h => h.Abort());

        private void Host<TContract>(object service, string name)
        {
            var host = new ServiceHost(service);
            var behavior = host.Description.Behaviors.Find<ServiceBehaviorAttribute>();
            // WCF requires single-instance mode when a host is given an existing service object,
            // as here.
            behavior.InstanceContextMode = InstanceContextMode.Single;
            // As in the room service, calls are not dispatched through the opening thread's context.
            behavior.UseSynchronizationContext = false;
            // The second argument enables reliable sessions; the proxy below must use the same
            // binding settings to connect.
            host.AddServiceEndpoint(typeof(TContract), new NetTcpBinding(SecurityMode.None, true), _address + name);
            host.Open();
            _hosts.Add(host);
        }

        /// <summary>
        /// The endpoint name is appended to the instance's address, so it must match the name the
        /// contract was hosted under.
        /// </summary>
        private T Proxy<T>(string name) where T : class
            => WcfClientProxy.Create<T>(c => c.SetEndpoint(new NetTcpBinding(SecurityMode.None, true), new EndpointAddress(_address + name)));

        [Fact]
        public async Task SystemHealth_ListsTheServicesHealthIssuesOnActivationAndClearsResolvedOnes()
        {
            var service = new SystemHealthService(_publisher, new SystemRequirementAssist());
            // A loss, a reconnection and a second loss: the test expects two
            // CentralUnitConnectionLost issues, the first resolved and the second not.
            await service.Handle(new CentralUnitConnectionChanged(false));
            await service.Handle(new CentralUnitConnectionChanged(true));
            await service.Handle(new CentralUnitConnectionChanged(false));
            Host<ISystemHealthService>(service, "SystemHealth");
            var viewModel = new SystemHealthViewModel(Proxy<Svc.SystemHealth.ISystemHealthService>("SystemHealth"), new EventAggregator());

            ((IActivate)viewModel).Activate();
            await WaitFor(() => !viewModel.IsBusy && viewModel.HealthIssues.Count == 2);

            Assert.Equal(new[] { "CentralUnitConnectionLost", "CentralUnitConnectionLost" }, viewModel.HealthIssues.Select(i => i.Event));
            Assert.Equal(new[] { true, false }, viewModel.HealthIssues.Select(i => i.IsResolved));
            // ClearResolved acts on the hosted service, so the check reads the service's list,
            // which must drop to the one unresolved issue.
            viewModel.ClearResolved();
            await WaitFor(() => !viewModel.IsBusy && service.GetHealthIssues().Count == 1);
        }

        /// <summary>
        /// Polls up to 100 times at 50 ms, about five seconds, then asserts the condition once more
        /// so that a timeout fails the test.
        /// </summary>
        internal static async Task WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 100 && !condition(); i++)
                await Task.Delay(50);
            Assert.True(condition());
        }
    }
}
