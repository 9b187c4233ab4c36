// Test helper: the legacy server's WCF endpoint (net.tcp .../CoCoS) on a free port of 127.0.0.1, serving the
// operations that a test's own contract declares (named as the proxy's ICoCoSService), and the module that
// registers the room service's ICoCoSService client of it (with the container, which 031 registers too).
// Under Mono a channel connects when it is created, and a Mono ServiceHost waits for that connection's first
// bytes before it accepts the next one: the client here opens its channel at its first call. 031 opens a channel a
// lifetime scope; here all share one, calls taking turns, closed with the container: under load a Mono host now and then
// never answers a new connection, and a request then hung until the HTTP client's 100 s timeout.
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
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
                builder.Register(c => new LazyChannel(_factory)).SingleInstance().OnRelease(channel => channel.Close());
                builder.Register(c => (ICoCoSService)c.Resolve<LazyChannel>().GetTransparentProxy());
                builder.Register(c => Context.Container).As<IContainer>().SingleInstance();
            }
        }

        private class LazyChannel : RealProxy
        {
            private readonly ChannelFactory<ICoCoSService> _factory;
            private ICoCoSService _channel;

            public LazyChannel(ChannelFactory<ICoCoSService> factory) : base(typeof(ICoCoSService)) => _factory = factory;

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                lock (_factory)
                {
                    if (_channel == null || ((ICommunicationObject)_channel).State == CommunicationState.Faulted)
                        _channel = _factory.CreateChannel();
                    try
                    {
                        return new ReturnMessage(call.MethodBase.Invoke(_channel, call.Args), null, 0, call.LogicalCallContext, call);
                    }
                    catch (TargetInvocationException e)
                    {
                        return new ReturnMessage(e.InnerException, call);
                    }
                }
            }

            // Close, not Abort: under Mono a channel's Abort disposes its factory's inner factory, and no channel can be made after.
            public void Close() => ((ICommunicationObject)_channel)?.Close();
        }
    }
}
