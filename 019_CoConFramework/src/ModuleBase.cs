/*
 * Base for modules that are both Autofac registration modules and units that Application starts.
 * Start stores the context, which HostService reads to reach the container, so a subclass calls
 * base.Start before hosting. HostService builds a WCF host for a contract resolved from the
 * container, adds TCP, optional named-pipe, discovery, metadata and error-handling setup, and
 * opens it on Port.
 */
using AutoMapper;
using Autofac;
using Swashbuckle.Application;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Discovery;
using System.ServiceModel.Description;
using CoCon.Framework.WCF;
using Autofac.Integration.Wcf;
using System.Xml.Linq;

namespace CoCon.Framework
{
    public class ModuleBase : Autofac.Module, IModule
    {
        protected IApplicationContext Context { get; set; }

        public string Name { get { return GetType().Namespace; } }

        /// <summary>
        /// Zero unless overridden; HostService builds its addresses from it, and Application
        /// reports it on a port conflict.
        /// </summary>
        public virtual int Port { get { return 0; } }

        public virtual void Start(IApplicationContext context)
        {
            Context = context;
        }

        public virtual void ConfigureSwagger(SwaggerDocsConfig c)
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // The documentation file is named after the subclass's assembly, e.g. assembly Orders
            // gives Orders.XML in the base directory.
            string xmlName = GetType().Assembly.GetName().Name + ".XML";
            var xmlFile = Path.Combine(baseDirectory, xmlName);

            if (File.Exists(xmlFile))
                c.IncludeXmlComments(xmlFile);
        }

        public virtual void ConfigureMappings(IMapperConfigurationExpression cfg)
        {
        }

        public virtual void Stop()
        {
        }

        public virtual void Resume()
        {
        }

        protected ServiceHost HostService<TInterface>(
            string name,
            bool needsToTransferBigData = false,
            bool needsToAttachIp = false,
            bool useNetTcpBinding = true,
            bool useNetNamedPipeBinding = false,
            bool hasHttpGetEnabled = false)
        {
            // Resolved only to learn its concrete type; the Autofac behavior added below creates
            // the actual instances.
            var service = Context.Container.Resolve<TInterface>();
            var host = new ServiceHost(service.GetType(), new Uri($"net.tcp://{Environment.MachineName}:{Port}/{name}"));
            var tcpBinding = new NetTcpBinding(SecurityMode.None, true);
            if (needsToTransferBigData)
            {
                // With buffered transfer MaxBufferSize must equal MaxReceivedMessageSize, so the
                // limits are raised together from the 65,536-byte default.
                tcpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                tcpBinding.MaxBufferPoolSize = Int32.MaxValue;
                tcpBinding.MaxBufferSize = Int32.MaxValue;
            }
            if (useNetTcpBinding)
                host.AddServiceEndpoint(typeof(TInterface), tcpBinding, "");
            if (useNetNamedPipeBinding)
                host.AddServiceEndpoint(typeof(TInterface), new NetNamedPipeBinding(NetNamedPipeSecurityMode.None), $"net.pipe://localhost/{name}");

            host.AddDependencyInjectionBehavior<TInterface>(Context.Container);

            if (needsToAttachIp)
            {
                // Only the endpoints added so far get discovery data; the metadata and discovery
                // endpoints are added later in HostService.
                foreach (var endPoint in host.Description.Endpoints)
                {
                    var discoveryBehavior = new EndpointDiscoveryBehavior();
                    Dns.GetHostEntry("").AddressList
                        .Where((o) => o.AddressFamily == AddressFamily.InterNetwork)
                        .Select((ip) => new Uri($"net.tcp://{ip}:{Port}/"))
                        .ToList()
                        .ForEach((uri) => discoveryBehavior.Scopes.Add(uri));

                    // This is the version of the assembly holding ModuleBase, not of the subclass.
                    discoveryBehavior.Extensions.Add(new XElement("Version", Assembly.GetExecutingAssembly().GetName().Version.ToString()));
                    endPoint.Behaviors.Add(discoveryBehavior);
                }
            }

            // Metadata over HTTP GET is published one port above the module's TCP port.
            HostService(host, hasHttpGetEnabled ? new Uri($"http://{Environment.MachineName}:{Port + 1}/{name}") : null);

            return host;
        }

        /// <summary>
        /// Works for a host that a subclass built itself too; the host is already open when this
        /// returns.
        /// </summary>
        protected void HostService(ServiceHost host, Uri httpGetUrl = null)
        {
            var serviceBehavior = new ServiceMetadataBehavior()
            {
                HttpGetEnabled = httpGetUrl != null,
                HttpGetUrl = httpGetUrl
            };

            host.Description.Behaviors.Add(serviceBehavior);
            host.Description.Behaviors.Add(new ErrorHandler());
            host.Description.Behaviors.Add(new ServiceDiscoveryBehavior());
            host.AddServiceEndpoint(typeof(IMetadataExchange), MetadataExchangeBindings.CreateMexTcpBinding(), "mex");
            host.AddServiceEndpoint(new UdpDiscoveryEndpoint());

            // A taken port makes this throw; Application.Start catches it and records the module's
            // Port.
            host.Open();
        }
    }
}
