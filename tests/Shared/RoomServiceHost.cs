// Test helper linked into the room-service module tests: the program's Application built from the
// framework's modules and the modules under test, started against the central unit's ERS stand-in
// on a free port, with an HTTP client for the Web.Url of the test's App.config.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using Autofac;
using CoCon.Framework;
using CoCon.Framework.Configuration;
using CoCon.Framework.Connection;
using CoCon.Framework.Events;
using CoCon.Framework.Legacy;
using CoCon.Framework.Logging;
using CoCon.Framework.Scheduling;
using CoCon.Framework.SystemRequirement;
using CoCon.Framework.Web;
using ErsCentralUnit;
using Xunit;

// Application sets AutoMapper's static configuration: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CoCon.Tests
{
    internal sealed class RoomServiceHost : IDisposable
    {
        public RoomServiceHost(params IModule[] modules)
        {
            Ers.Start();
            AutoMapper.Mapper.Reset();
            NLog.LogManager.Configuration = null;
            var framework = new IModule[]
            {
                new ConfigurationModule(), new LoggingModule(), new WebModule(), new SchedulingModule(), new EventsModule(),
                new ConnectionModule(), new HostModule(Ers.Port)
            };
            App = new Application(framework.Concat(modules).ToArray());
            App.Start();
            var connection = App.Container.Resolve<ConnectionErsModule>();
            Assert.True(SpinWait.SpinUntil(() => connection.IsConnected, 5000));
            Http = new HttpClient { BaseAddress = new Uri(App.Config.GetAppSetting("Web.Url").Value) };
        }

        public ErsServer Ers { get; } = new ErsServer(0);

        public Application App { get; }

        public HttpClient Http { get; }

        public T Resolve<T>() => App.Container.Resolve<T>();

        public void Dispose()
        {
            Http.Dispose();
            App.Stop();
            Ers.Stop();
            Array.ForEach(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "test-*.db"), File.Delete);
        }

        /// <summary>
        /// What the program's other modules register: 031's settings (the central unit's address;
        /// ErsClient appends ":6111/", which "/?" turns into a query) and 051's SystemRequirementAssist.
        /// </summary>
        private class HostModule : ModuleBase, ISettingsProvider
        {
            private readonly int _ersPort;

            public HostModule(int ersPort) => _ersPort = ersPort;

            protected override void Load(ContainerBuilder builder)
            {
                builder.RegisterInstance(this).As<ISettingsProvider>();
                builder.RegisterType<SystemRequirementAssist>().SingleInstance();
            }

            public string GetSetting(string name) => name == "UniCos_IP" ? "127.0.0.1:" + _ersPort + "/?" : null;

            public void SetSetting(string name, string value)
            {
            }
        }
    }
}
