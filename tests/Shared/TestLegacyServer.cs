// Test helper: the legacy server's WCF endpoint (net.tcp .../CoCoS) on a free port of 127.0.0.1, serving the
// operations that a test's own contract declares (named as the proxy's ICoCoSService), and the module that
// registers the room service's ICoCoSService client of it.
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Autofac;
using CoCon.Framework;
using SolnoRia.ClientFramework.Service;

namespace CoCon.Tests
{
    internal sealed class TestLegacyServer : IDisposable
    {
        public const string Namespace = "http://wcf.dalvator-conference.com/CoCoS/v1/";

        private readonly ServiceHost _host;

        /// <param name="server">an instance of a [ServiceBehavior(InstanceContextMode = Single)] class implementing contract</param>
        public TestLegacyServer(Type contract, object server)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var address = $"net.tcp://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/CoCoS";
            probe.Stop();
            _host = new ServiceHost(server);
            _host.AddServiceEndpoint(contract, new NetTcpBinding(SecurityMode.None, false), address);
            _host.Open();
            Module = new ClientModule(new ChannelFactory<ICoCoSService>(new NetTcpBinding(SecurityMode.None, false), new EndpointAddress(address)));
        }

        public IModule Module { get; }

        public void Dispose() => _host.Abort();

        private class ClientModule : ModuleBase
        {
            private readonly ChannelFactory<ICoCoSService> _factory;

            public ClientModule(ChannelFactory<ICoCoSService> factory) => _factory = factory;

            protected override void Load(ContainerBuilder builder)
            {
                builder.Register(c => _factory.CreateChannel()).As<ICoCoSService>();
            }
        }
    }
}
