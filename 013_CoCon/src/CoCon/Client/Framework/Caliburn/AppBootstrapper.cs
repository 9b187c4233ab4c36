/*
 * Bootstraps the Caliburn.Micro application on an Autofac container, with T as the root view model
 * type. The constructor routes logging to NLog and starts initialization. Container setup
 * registers one event aggregator, shared with the duplex server callback, and per-service WCF
 * proxies whose net.tcp addresses come from settings. Configure then builds the AutoMapper
 * profiles and installs the Telerik binding conventions. At startup the theme is applied and
 * either a login window or the maximized root view is shown, depending on the RememberRoomServer
 * setting.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;
using System.ServiceModel;
using System.Windows;
using System.Windows.Media;
using AutoMapper;
using Autofac;
using Autofac.Integration.Wcf;
using Caliburn.Micro;
using Caliburn.Micro.Autofac;
using Caliburn.Micro.Logging.NLog;
using Telerik.Windows.Controls;
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.Client.Framework.Mapping;
using CoCon.Client.Framework.Properties;
using CoCon.Client.Framework.Services.AudioRouting;
using CoCon.Client.Framework.Services.Connection;
using CoCon.Client.Framework.Services.Discussion;
using CoCon.Client.Framework.Services.EventPublisher;
using CoCon.Client.Framework.Services.Interpretation;
using CoCon.Client.Framework.Services.License;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomInitialization;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomSynoptic;
using CoCon.Client.Framework.Services.StandbyScreen;
using CoCon.Client.Framework.Services.SystemHealth;
using CoCon.Client.Framework.Shortcuts;
using WcfClientProxyGenerator;

namespace CoCon.Client.Framework.Caliburn
{
    public abstract class AppBootstrapper<T> : AutofacBootstrapper<T>
    {
        /// <summary>
        /// Sets GetLog before Initialize so that any log request made while the bootstrapper
        /// initializes already receives an NLog logger.
        /// </summary>
        protected AppBootstrapper()
        {
            // use NLog for Caliburn.Micro logging (Caliburn.Micro.Logging.NLog)
            LogManager.GetLog = type => new NLogLogger(type);

            // initialize bootstrapper
            Initialize();
        }

        protected override void ConfigureContainer(ContainerBuilder builder)
        {
            // window manager
            builder.RegisterType<TelerikWindowManager>()
                .As<IWindowManager>()
                .SingleInstance();

            // register event aggregator
            var eventAggregator = new EventAggregator();
            // This one instance is registered and also handed to the event publisher callback, so
            // events pushed by the server and events published inside the client travel through
            // the same aggregator.
            builder.RegisterInstance(eventAggregator)
                .As<IEventAggregator>();

            // set up event publisher client proxy
            RegisterEventPublisherClientProxy(builder, eventAggregator);

            // set up client proxies
            RegisterClientProxy<IConnectionService>(builder, "Connection");
            // needsToTransferBigData raises the binding's buffer and message size limits for this
            // service; services registered without it keep the NetTcpBinding defaults.
            RegisterClientProxy<IRoomInitializationService>(builder, "RoomInitialization", needsToTransferBigData: true);
            RegisterClientProxy<IRoomConfigurationService>(builder, "RoomConfiguration", needsToTransferBigData: true);
            RegisterClientProxy<IRoomSynopticService>(builder, "RoomSynoptic", needsToTransferBigData: true);
            RegisterClientProxy<IDiscussionService>(builder, "Discussion");
            RegisterClientProxy<IInterpretationService>(builder, "Interpretation");
            RegisterClientProxy<IAudioRoutingService>(builder, "AudioRouting", needsToTransferBigData: true);
            RegisterClientProxy<ISystemHealthService>(builder, "SystemHealth", needsToTransferBigData: true);
            RegisterClientProxy<IStandbyScreenService>(builder, "StandbyScreen", needsToTransferBigData: true);
            RegisterClientProxy<ILicenseService>(builder, "License");

            // shortcut event publisher
            builder.RegisterType<ShortcutEventPublisher>();

            // register autofac modules
            builder.RegisterAssemblyModules(typeof(T).Assembly);
        }

        protected override IEnumerable<Assembly> SelectAssemblies()
        {
            // add framework project to assembly list
            // necessary for resolving views and view models defined at framework project
            return new List<Assembly>
            {
                typeof(ShellViewModel).Assembly,
                typeof(T).Assembly
            };
        }

        private static void RegisterEventPublisherClientProxy(ContainerBuilder builder, EventAggregator eventAggregator)
        {
            // The duplex factory is a singleton, so one callback instance context lives for the
            // container's lifetime. The binding disables security, enables reliable sessions and
            // limits open, send and close to 10 seconds each. Because the endpoint is read inside
            // the lambda, settings are read at first resolution, not at registration.
            builder.Register<DuplexChannelFactory<IEventPublisherService>>(c =>
            {
                var instanceContext = new InstanceContext(new EventPublisherClientCallback(eventAggregator));
                var binding = new NetTcpBinding(SecurityMode.None, true)
                {
                    OpenTimeout = TimeSpan.FromSeconds(10),
                    SendTimeout = TimeSpan.FromSeconds(10),
                    CloseTimeout = TimeSpan.FromSeconds(10)
                };
                var serverEndpointAddress = GetServerEndpointAddress("EventPublisher");
                return new DuplexChannelFactory<IEventPublisherService>(instanceContext, binding, serverEndpointAddress);
            }).SingleInstance();

            // Each resolution opens a new channel from the shared factory, and UseWcfSafeRelease
            // closes or aborts that channel when its lifetime scope is disposed.
            builder.Register(c => c.Resolve<DuplexChannelFactory<IEventPublisherService>>().CreateChannel())
                .As<IEventPublisherService>()
                .UseWcfSafeRelease();
        }

        /// <summary>
        /// The binding is created once and captured. The proxy and its endpoint address are built
        /// on every resolution, so a server address saved to settings before a service is resolved
        /// is the one that proxy uses.
        /// </summary>
        private static void RegisterClientProxy<TInterface>(ContainerBuilder builder, string name, bool needsToTransferBigData = false)
            where TInterface : class
        {
            var binding = new NetTcpBinding(SecurityMode.None, true);

            if (needsToTransferBigData)
            {
                // Setting all three limits to int.MaxValue removes any practical cap, so large
                // results are not rejected for exceeding the default 65,536-byte message size.
                binding.MaxBufferSize = int.MaxValue;
                binding.MaxBufferPoolSize = int.MaxValue;
                binding.MaxReceivedMessageSize = int.MaxValue;
            }

            builder.Register(c => WcfClientProxy.Create<TInterface>(config => config.SetEndpoint(binding, GetServerEndpointAddress(name))))
                .As<TInterface>();
        }

        private static EndpointAddress GetServerEndpointAddress(string name)
        {
            var url = $"net.tcp://{Settings.Default.RoomServerIp}:{Settings.Default.RoomServerPort}/{name}";
            return new EndpointAddress(url);
        }

        protected override void ConfigureBootstrapper()
        {
            base.ConfigureBootstrapper();
            // Assigned after the base call so the base defaults cannot overwrite it; this turns
            // off the namespace check applied to view and view model types.
            EnforceNamespaceConvention = false;
        }

        protected override void Configure()
        {
            base.Configure();
            CreateMapper();

            TelerikConventions.Install();
        }

        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            SetApplicationTheme();
            // The shortcut publisher is resolved here only so that it is constructed at startup;
            // the returned instance is not kept.
            IoC.Get<ShortcutEventPublisher>();

            // An ExpandoObject lets the window manager read arbitrary window properties.
            // SizeToContent false applies to both the login window and the root window.
            dynamic settings = new ExpandoObject();
            settings.SizeToContent = false;

            // Without a remembered server, the login window opens first at 400×400 and the root
            // view opens only after LoginFinished reports success. A failed login leaves the login
            // window open. The same settings object, still carrying Width and Height, is later
            // passed to the root view.
            if (!Settings.Default.RememberRoomServer)
            {
                var windowManager = IoC.Get<IWindowManager>();
                var loginViewModel = IoC.Get<LoginViewModel>();
                loginViewModel.LoginFinished += (o, succeeded) =>
                {
                    if (succeeded)
                    {
                        loginViewModel.TryClose();
                        DisplayRootView(settings);
                    }
                };

                settings.Width = 400;
                settings.Height = 400;

                windowManager.ShowWindow(loginViewModel, settings: settings);

                return;
            }

            DisplayRootView(settings);
        }

        private void DisplayRootView(dynamic settings)
        {
            // The root window always opens maximized, whether it is reached directly or after
            // login.
            settings.WindowState = WindowState.Maximized;

            // create root view model
            DisplayRootViewFor<T>(settings);
        }

        private static void SetApplicationTheme()
        {
            Windows8Palette.Palette.AccentColor = (Color)ColorConverter.ConvertFromString("#a9abab");
            Windows8Palette.Palette.MainColor = (Color)ColorConverter.ConvertFromString("#FFFFFFFF");
            Windows8Palette.Palette.BasicColor = (Color)ColorConverter.ConvertFromString("#FFCCCCCC");
            Windows8Palette.Palette.StrongColor = (Color)ColorConverter.ConvertFromString("#FF434343");
            Windows8Palette.Palette.MarkerColor = (Color)ColorConverter.ConvertFromString("#FF2F2F2F");

            StyleManager.ApplicationTheme = new Windows8Theme();
        }

        protected override void OnUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Every dispatcher exception is logged and marked handled, so the application keeps
            // running instead of terminating.
            LogManager.GetLog(GetType()).Error(e.Exception);
            e.Handled = true;
        }

        private void CreateMapper()
        {
            // Configures AutoMapper's static Mapper with five profiles. Configure runs it during
            // initialization, before any view model maps through Mapper.
            Mapper.Initialize(cfg =>
            {
                cfg.AddProfile(new RoomInitializationMappingProfile());
                cfg.AddProfile(new RoomConfigurationMappingProfile());
                cfg.AddProfile(new DiscussionMappingProfile());
                cfg.AddProfile(new SystemHealthMappingProfile());
                cfg.AddProfile(new AudioRoutingMappingProfile());
            });
        }
    }
}
