/*
 * Hosts the legacy WCF services on net.tcp port 5000 and connects the legacy communication plugin.
 * Constructing the module reads CoCoSServerConfig.xml from the local application data folder and
 * installs the assembly it names as the domain's entry assembly. Load registers the plugin,
 * repositories, notification modules and a shared client channel to the CoCoS service at
 * localhost:8889. Start hosts the services, connects the plugin and subscribes notifications; Stop
 * unsubscribes, unloads the plugin and closes the hosts kept in _hosts.
 */
using System;
using CoCon.Framework;
using CoCon.Framework.Legacy;
using CoCon.Legacy.RoomInitialization;
using CoCon.RoomManagement;
using SolnoRia.ClientFramework.Service;
using System.Collections.Generic;
using System.ServiceModel;
using SolnoRia.SystemRouter;
using CoCon.Framework.WCF;
using CoCon.AudioRouting;
using CoCon.Discussion;
using CoCon.Interpretation;
using CoCon.License;
using CoCon.Meeting;
using CoCon.StandbyScreen;
using Autofac;
using Autofac.Integration.Wcf;
using UniCosPlugin;
using System.Reflection;
using System.Linq;
using BelroVik.Synoptic.Application;
using System.IO;
using System.Xml;

namespace CoCon.Legacy
{
    /// <summary>
    /// The Legacy module.
    /// </summary>
    public class LegacyModule : ModuleBase
    {
        private readonly List<ServiceHost> _hosts;

        /// <summary>
        /// Gets the port.
        /// </summary>
        public override int Port
        {
            get { return 5000; }
        }

        public LegacyModule() : base()
        {
            // SetEntryAssembly runs before the host list exists and throws when the config folder
            // or file is missing, so a missing config makes constructing the module fail.
            SetEntryAssembly();
            _hosts = new List<ServiceHost>();
        }

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<LegacySettingsProvider>().As<ISettingsProvider>();

            builder.RegisterType<UniCosCommunicationProtocol>().As<ICommPlugin>().SingleInstance();

            builder.RegisterType<RoomInitializationSystem>()
                 .As<IRoomInitializationService>()
                 .SingleInstance();

            builder.RegisterType<LegacyUnitRepository>().As<ILegacyUnitRepository>().SingleInstance();

            builder.RegisterType<LegacyNotificationModule>().SingleInstance();

            builder.RegisterType<EventPublisherService>().SingleInstance();

            // One channel factory is shared for the container's lifetime; size and reader limits
            // are raised to Int32.MaxValue so large or deeply nested messages are not rejected,
            // and open, send and close each give up after 10 seconds.
            builder.Register(c =>
            {
                var channelFactory = new ChannelFactory<ICoCoSService>(new NetTcpBinding(SecurityMode.None, false)
                {
                    MaxBufferSize = Int32.MaxValue,
                    MaxBufferPoolSize = Int32.MaxValue,
                    MaxReceivedMessageSize = Int32.MaxValue,
                    OpenTimeout = TimeSpan.FromSeconds(10),
                    SendTimeout = TimeSpan.FromSeconds(10),
                    CloseTimeout = TimeSpan.FromSeconds(10),
                    ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas()
                    {
                        MaxDepth = int.MaxValue,
                        MaxArrayLength = int.MaxValue,
                        MaxBytesPerRead = int.MaxValue,
                        MaxNameTableCharCount = int.MaxValue,
                        MaxStringContentLength = int.MaxValue
                    }
                }, new EndpointAddress("net.tcp://localhost:8889/CoCoS"));
            
                return channelFactory;
            }).SingleInstance();

            // Each resolve opens a new channel from the shared factory; UseWcfSafeRelease closes
            // or aborts it when the owning lifetime scope ends.
            builder.Register(c => c.Resolve<ChannelFactory<ICoCoSService>>().CreateChannel()).As<ICoCoSService>().UseWcfSafeRelease();
            // The lambda reads Context only when IContainer is resolved, so Start must have set
            // Context before the first resolve.
            builder.Register(c => Context.Container).As<IContainer>().SingleInstance();
        }

        public override void Start(IApplicationContext context)
        {
            base.Start(context);

            // The event publisher is hosted first, then the other services, and the plugin
            // connects only after they are all open; notification subscriptions come last.
            HostEventPublisherService();

            HostServices();

            LoadSystemPlugin();

            Context.Container.Resolve<EventPublisherService>().Subscribe();
            Context.Container.Resolve<LegacyNotificationModule>().Subscribe();
            Context.Container.Resolve<ApiClientNotificationModule>().Start();
        }

        public override void Stop()
        {
            Context.Container.Resolve<LegacyNotificationModule>().Unsubscribe();
            Context.Container.Resolve<ApiClientNotificationModule>().Stop();

            UnloadSystemPlugin();
            UnHostServices();
        }

        private void LoadSystemPlugin()
        {
            try
            {
                var plugin = Context.Container.Resolve<ICommPlugin>();
                // Fixed settings, port 5111 and room 1, are saved before the system plugin is
                // loaded and connected.
                plugin.Parameters.Port = 5111;
                plugin.Parameters.RoomId = 1;
                plugin.SaveSettings();
                plugin.LoadSystemPlugin();
                plugin.Connect();
            }
            catch (Exception ex)
            {
                Context.Logger.Error(ex);
                // The error is logged and rethrown, so a plugin failure aborts Start before the
                // notification modules subscribe.
                throw;
            }
        }

        private void UnloadSystemPlugin()
        {
            try
            {
                var plugin = Context.Container.Resolve<ICommPlugin>();
                plugin.UnloadSystemPlugin();
            }
            catch (Exception ex)
            {
                Context.Logger.Error(ex);
                throw;
            }
        }

        private void HostEventPublisherService()
        {
            // Distinct drops repeats when several modules share one assembly; this static setting
            // is assigned before any host in this module is built.
            ServiceKnownTypesProvider.KnownTypesAssemblies = Context.Modules.Select(m => m.GetType().Assembly).Distinct();

            var eventPublisherServiceHost = new ServiceHost(Context.Container.Resolve<EventPublisherService>(),
                                                             new Uri(string.Format("net.tcp://localhost:{0}/EventPublisher", Port)));
            eventPublisherServiceHost.AddServiceEndpoint(typeof(IEventPublisherService), new NetTcpBinding(SecurityMode.None, true) { SendTimeout = TimeSpan.FromSeconds(5) }, "");

            HostService(eventPublisherServiceHost);
        }

        private void HostServices()
        {
            // Only Discussion, Interpretation and License use the defaults for both flags; Meeting
            // sets only hasHttpGetEnabled.
            _hosts.Add(HostService<IRoomInitializationService>("RoomInitialization", needsToTransferBigData: true, hasHttpGetEnabled: true));
            _hosts.Add(HostService<IRoomConfigurationService>("RoomConfiguration", needsToTransferBigData: true, hasHttpGetEnabled: true));
            _hosts.Add(HostService<IRoomSynopticService>("RoomSynoptic", needsToTransferBigData: true, hasHttpGetEnabled: true));
            _hosts.Add(HostService<IDiscussionService>("Discussion"));
            _hosts.Add(HostService<IInterpretationService>("Interpretation"));
            _hosts.Add(HostService<IAudioRoutingService>("AudioRouting", needsToTransferBigData: true, hasHttpGetEnabled: true));
            _hosts.Add(HostService<IStandbyScreenService>("StandbyScreen", needsToTransferBigData: true, hasHttpGetEnabled: true));
            _hosts.Add(HostService<ILicenseService>("License"));
            _hosts.Add(HostService<IMeetingManagementService>("Meeting", hasHttpGetEnabled: true));
        }

        private void UnHostServices()
        {
            foreach (var host in _hosts)
            {
                host.Close();
            }
            // Clearing after closing lets a later Start add fresh hosts without keeping closed
            // ones.
            _hosts.Clear();
        }

        private static void SetEntryAssembly()
        {
            string exePathString = "";
            string appdatafolder;

            appdatafolder = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            appdatafolder = Path.Combine(appdatafolder, "Dalvator Conference\\CoCon");

            if (Directory.Exists(appdatafolder))
            {
                string[] m_Files = Directory.GetFiles(appdatafolder, "CoCoSServerConfig.xml");
                if (m_Files.Length > 0)
                {
                    // GetFiles returns full paths, and Path.Combine returns its second argument
                    // when that is rooted, so exePathString ends up as the found file's full path.
                    exePathString = Path.Combine(appdatafolder, m_Files[0]);
                }
                else
                {
                    throw new Exception("Cannot find the CoCoSServerConfig.xml file at " + appdatafolder + " !");
                }
            }
            else
            {
                throw new Exception("Cannot find the folder: " + appdatafolder + ", so cannot find the CoCoSServerConfig.xml file!");
            }

            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(exePathString);
            // SelectSingleNode returns null when /CoCoSServerConfig/FileLocation is absent, and
            // reading InnerText then throws NullReferenceException.
            if (xdoc.DocumentElement != null)
                SetEntryAssembly(
                    Assembly.LoadFrom(
                        xdoc.DocumentElement.SelectSingleNode("/CoCoSServerConfig/FileLocation").InnerText));
        }

        /// <summary>
        /// A new AppDomainManager gets its private m_entryAssembly set to the loaded assembly and
        /// is then installed as the current domain's manager, so entry-assembly queries in this
        /// domain report that assembly; when either private field is not found, that step is
        /// skipped without error.
        /// </summary>
        private static void SetEntryAssembly(Assembly assembly)
        {
            var domainManager = new AppDomainManager();
            var entryAssemblyfield = domainManager.GetType().GetField("m_entryAssembly",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (entryAssemblyfield != null)
                entryAssemblyfield.SetValue(domainManager, assembly);

            var domain = AppDomain.CurrentDomain;
            var domainManagerField = domain.GetType().GetField("_domainManager",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (domainManagerField != null)
                domainManagerField.SetValue(domain, domainManager);
        }
    }
}
