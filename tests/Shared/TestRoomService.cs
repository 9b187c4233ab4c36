using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using CoCon.Framework;
using CoCon.Framework.Configuration;
using CoCon.Framework.Connection;
using CoCon.Framework.Events;
using CoCon.Framework.Events.Application;
using CoCon.Framework.Legacy;
using CoCon.Framework.Logging;
using CoCon.Framework.Scheduling;
using CoCon.Framework.SystemRequirement;
using CoCon.Framework.Web;
using ErsCentralUnit;
using Newtonsoft.Json.Linq;
using Xunit;

// Application sets AutoMapper's static configuration: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CoCon.Tests
{
    /// <summary>
    /// The room service's framework modules and the given feature modules, started as 022 starts
    /// them, with the central unit's stand-in on a free port. Stop disposes both.
    /// </summary>
    internal sealed class TestRoomService : IDisposable
    {
        public const string RoomGuid = "3f2504e0-4f89-11d3-9a0c-0305e82c3301";

        public ErsServer Unit { get; } = new ErsServer(0);
        public Application App { get; }

        public TestRoomService(params IModule[] modules)
        {
            Unit.Start();
            AutoMapper.Mapper.Reset();
            NLog.LogManager.Configuration = null;
            App = new Application(new IModule[]
            {
                new ConfigurationModule(), new LoggingModule(), new WebModule(), new SchedulingModule(),
                new EventsModule(), new ConnectionModule(), new UnitModule(Unit.Port)
            }.Concat(modules).ToArray());
            App.Start();
            Assert.True(WaitFor(() => App.Container.Resolve<ConnectionErsModule>().IsConnected));
            Http = new HttpClient { BaseAddress = new Uri(App.Config.GetAppSetting("Web.Url").Value) };
        }

        public HttpClient Http { get; }

        public T Resolve<T>() => App.Container.Resolve<T>();

        /// <summary>
        /// The first event of type T published from now on.
        /// </summary>
        public Task<T> Published<T>() where T : ApplicationEvent
        {
            var published = new TaskCompletionSource<T>();
            Resolve<IApplicationEventPublisher>().Subscribe<T>((e, token) => { published.TrySetResult(e); return Task.CompletedTask; });
            return published.Task;
        }

        public static async Task<T> Within<T>(Task<T> task)
        {
            Assert.Same(task, await Task.WhenAny(task, Task.Delay(30000)));
            return await task;
        }

        public static StringContent Json(JToken body) => new StringContent(body.ToString(), Encoding.UTF8, "application/json");

        public void Dispose()
        {
            Http.Dispose();
            App.Stop();
            Unit.Stop();
            Array.ForEach(System.IO.Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "test-*.db"), System.IO.File.Delete);
        }

        public static bool WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > 30000)
                    return false;
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// The settings 031 supplies: the central unit's address, the room id and the room's GUID.
        /// </summary>
        private class UnitModule : ModuleBase, ISettingsProvider
        {
            private readonly int _port;

            public UnitModule(int port) => _port = port;

            protected override void Load(ContainerBuilder builder)
            {
                builder.RegisterType<SystemRequirementAssist>().SingleInstance();
                builder.RegisterInstance(this).As<ISettingsProvider>();
            }

            // ErsClient appends ":6111/"; "/?" turns it into a query after the stand-in's own port.
            public string GetSetting(string name) =>
                name == "UniCos_IP" ? "127.0.0.1:" + _port + "/?" : name == "RoomId(DB)" ? "1" : name == "GUID" ? RoomGuid : null;

            public void SetSetting(string name, string value)
            {
            }
        }
    }
}
