/*
 * Registers the diagnostics services in the Autofac container and exposes them as WCF hosts while
 * the module runs. Both services are singletons, so the connection handlers are subscribed once
 * and one health issue list serves every caller and event. Stop closes every host opened by Start.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Autofac;
using CoCon.Framework;
using CoCon.Framework.SystemRequirement;

namespace CoCon.Diagnostics
{
    public class DiagnosticsModule : ModuleBase
    {
        private readonly List<ServiceHost> _hosts;

        public override int Port => 5000;

        public DiagnosticsModule()
        {
            _hosts = new List<ServiceHost>();
        }

        protected override void Load(ContainerBuilder builder)
        {
            // A single instance keeps one event subscription and one _connected flag; per-resolve
            // instances would subscribe again each time.
            builder.RegisterType<ConnectionService>().As<IConnectionService>().As<ConnectionService>().SingleInstance();
            builder.RegisterType<SystemHealthService>().As<ISystemHealthService>().As<SystemHealthService>().SingleInstance();
            builder.RegisterType<SystemRequirementAssist>().SingleInstance();
        }

        public override void Start(IApplicationContext context)
        {
            base.Start(context);

            // Connection is exposed over TCP only, SystemHealth over TCP (the legacy server and the apps) and named pipes.
            _hosts.Add(HostService<IConnectionService>("Connection", useNetNamedPipeBinding:false, useNetTcpBinding:true));
            _hosts.Add(HostService<ISystemHealthService>("SystemHealth", useNetNamedPipeBinding:true, useNetTcpBinding:true));
        }

        public override void Stop()
        {
            foreach (var host in _hosts)
                host.Close();
            // Emptying the list keeps a later Stop from closing hosts that are already closed.
            _hosts.Clear();
        }
    }
}
