// Test helper linked into the licence-gated module tests: the legacy server's licence operations (048's contract names)
// on a ServiceHost at 127.0.0.1, answering from the modules the test licenses, and the module that points the room
// service's ICoCoSService at it as 031 registers it (with the container, which 031 registers too).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Autofac;
using Autofac.Integration.Wcf;
using CoCon.Framework;
using ServerShared;
using SolnoRia;
using ICoCoSService = SolnoRia.ClientFramework.Service.ICoCoSService;

namespace CoCon.Tests
{
    [ServiceContract(Namespace = "http://wcf.dalvator-conference.com/CoCoS/v1/", Name = "ICoCoSService")]
    public interface ILegacyLicenseContract
    {
        [OperationContract]
        bool CommonLicenseModelState(string modelName);

        [OperationContract]
        ProcessorResult<LicenseModule> GetLicenseModule(string moduelName);

        [OperationContract]
        LicenseInfo GetLicense();

        [OperationContract]
        DocumentSyncOption GetSignageSyncOption(out bool isSynced);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public sealed class LegacyLicenseServer : ModuleBase, ILegacyLicenseContract
    {
        private readonly ServiceHost _host;
        private readonly string _address;

        public LegacyLicenseServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            _address = $"net.tcp://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/CoCos";
            listener.Stop();
            _host = new ServiceHost(this);
            _host.AddServiceEndpoint(typeof(ILegacyLicenseContract), new NetTcpBinding(SecurityMode.None, false), _address);
            _host.Open();
        }

        /// <summary>
        /// The licensed modules; none is an invalid licence.
        /// </summary>
        public List<LicenseModule> Modules { get; } = new List<LicenseModule>();

        public void License(string name, bool enabled, string parameter = null, string value = null) =>
            Modules.Add(new LicenseModule(name, enabled, null, parameter == null ? new Dictionary<string, string>() : new Dictionary<string, string> { [parameter] = value }));

        /// <summary>
        /// The document the operator synchronized with the signage screens, if any.
        /// </summary>
        public DocumentSyncOption SyncOption { get; set; }

        public void Close() => _host.Abort();

        protected override void Load(ContainerBuilder builder)
        {
            var binding = new NetTcpBinding(SecurityMode.None, false) { SendTimeout = TimeSpan.FromSeconds(3) };
            builder.Register(c => new ChannelFactory<ICoCoSService>(binding, new EndpointAddress(_address))).SingleInstance();
            // Opened as it is created: Mono's ServiceHost serves no other client while a channel is connected but unopened.
            // One for the container, as TestLegacyServer's: under load a Mono host now and then never answers a new connection.
            builder.Register(c => c.Resolve<ChannelFactory<ICoCoSService>>().CreateChannel()).As<ICoCoSService>()
                .OnActivated(e => ((ICommunicationObject)e.Instance).Open()).UseWcfSafeRelease().SingleInstance();
            builder.Register(c => Context.Container).As<IContainer>().SingleInstance();
        }

        public bool CommonLicenseModelState(string modelName) => Modules.Any(m => m.GetName() == modelName && m.IsEnabled());

        public ProcessorResult<LicenseModule> GetLicenseModule(string moduelName)
        {
            var module = Modules.FirstOrDefault(m => m.GetName() == moduelName);
            return new ProcessorResult<LicenseModule>(module == null ? ProcessorState.ExecutionError : ProcessorState.Ok, module);
        }

        public DocumentSyncOption GetSignageSyncOption(out bool isSynced)
        {
            isSynced = SyncOption != null;
            return SyncOption;
        }

        public LicenseInfo GetLicense() => Modules.Any() ? new LicenseInfo { ExpDate = "2031-12-31", Modules = Modules } : null;
    }
}
