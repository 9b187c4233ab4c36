using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Windows.Threading;
using AutoMapper;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.ViewModel;
using Proxy = SolnoRia.ClientFramework.Service;
using Xunit;

/// <summary>Service&lt;ICoCoSService&gt; holds one channel factory for all: its tests run one at a time.</summary>
[Collection("ICoCoSService channel")]
public class ScreenControlTests
{
    /// <summary>The operation of the legacy server's contract that sets the units' screens.</summary>
    [ServiceContract(Namespace = "http://wcf.dalvator-conference.com/CoCoS/v1/", Name = "ICoCoSService")]
    public interface IScreenServer
    {
        [OperationContract]
        void SetScreen(bool isLocked, bool isGoto, bool isShow, Proxy.CoConScreen screen, SolnoRia.ScreenControlOptions options);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ScreenServer : IScreenServer
    {
        public Proxy.CoConScreen Screen;
        public bool Shown;

        public void SetScreen(bool isLocked, bool isGoto, bool isShow, Proxy.CoConScreen screen, SolnoRia.ScreenControlOptions options)
        {
            Screen = screen;
            Shown = isShow;
        }
    }

    /// <summary>Hosts a part of the legacy server's contract on a free port and points the client's channel factory at it.</summary>
    internal static ServiceHost HostCoCoS<TContract>(object server)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var address = $"net.tcp://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/CoCoS";
        probe.Stop();
        var host = new ServiceHost(server);
        host.AddServiceEndpoint(typeof(TContract), new NetTcpBinding(SecurityMode.None, false), address);
        host.Open();
        Service<Proxy.ICoCoSService>.ChannelFactory =
            new ChannelFactory<Proxy.ICoCoSService>(new NetTcpBinding(SecurityMode.None, false), new EndpointAddress(address));
        return host;
    }

    [Fact]
    public void A_screen_picked_in_the_screens_list_is_the_one_shown_on_the_units()
    {
        var server = new ScreenServer();
        using (HostCoCoS<IScreenServer>(server))
        {
            // The hub's mapping of the screens (MeetingMappingProfile, whose other maps hold WPF types).
            Mapper.Reset();
            Mapper.Initialize(cfg => cfg.CreateMap<SolnoRia.CoConScreen, Proxy.CoConScreen>());
            try
            {
                new ScreenControlVm(Dispatcher.CurrentDispatcher).SetScreenCmd.Execute(new SolnoRia.ScreenControl(SolnoRia.CoConScreen.Agenda));
            }
            finally
            {
                Service<Proxy.ICoCoSService>.ChannelFactory = null;
            }

            Assert.Equal(Proxy.CoConScreen.Agenda, server.Screen);
            Assert.True(server.Shown);
        }
    }
}
