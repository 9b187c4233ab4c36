/*
 * Tests the framework's Application: module registration, the order in which Start runs modules,
 * and the dropping of modules whose Start throws while busy ports are recorded. It also tests
 * container wiring of loggers and MediatR handlers, configuration reads, and LiteDB upgrade steps.
 * TestApplication, shared with the event tests, resets static AutoMapper and NLog state before
 * each Application is built and deletes the test databases, which each test class here also does
 * in Dispose. TestModule records its own Start call into a shared list before throwing any fault
 * it was given. One list therefore shows both the start order and that failing modules were still
 * started.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using CoCon.Framework.Configuration;
using CoCon.Framework.Database;
using CoCon.Framework.Logging;
using CoCon.Framework.SystemRequirement;
using CoCon.Framework.UpdateLiteDB;
using Common.Logging;
using MediatR;
using Xunit;

// Application sets AutoMapper's static configuration: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CoCon.Framework.Tests
{
    internal static class TestApplication
    {
        /// <summary>
        /// A new Application. AutoMapper's static mapper is initialised once per process, and
        /// LoggingModule takes a set NLog configuration for one read from NLog.config: both are reset first.
        /// </summary>
        public static Application Create(params IModule[] modules)
        {
            AutoMapper.Mapper.Reset();
            NLog.LogManager.Configuration = null;
            return new Application(modules);
        }

        /// <summary>
        /// Deletes the LiteDB files the tests' settings name (the upgrader opens the version
        /// database with every Application).
        /// </summary>
        public static void DeleteDatabases()
        {
            // Matches every test-*.db file in the base directory, such as test-repository.db, and
            // applies File.Delete to each in turn.
            Array.ForEach(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "test-*.db"), File.Delete);
        }
    }

    /// <summary>
    /// The framework's Application as 022 builds it: modules registered, started in order,
    /// a module that fails to start dropped.
    /// </summary>
    public class ApplicationTests : IDisposable
    {
        public void Dispose() => TestApplication.DeleteDatabases();

        [Fact]
        public void Start_StartsModulesInOrderAndDropsThoseThatFailReportingBusyPorts()
        {
            // All five test modules append to this list when started, including the three that
            // throw.
            var started = new List<IModule>();
            var first = new TestModule(started);
            // The three faulting modules carry distinct ports so that the reported issues can be
            // matched to the kind of fault.
            var tcpBusy = new TestModule(started, 5000, new AddressAlreadyInUseException());
            var httpBusy = new TestModule(started, 9000, new Exception("start failed", new HttpListenerException(98)));
            var broken = new TestModule(started, 7000, new InvalidOperationException());
            var last = new TestModule(started);
            var app = TestApplication.Create(new ConfigurationModule(), new LoggingModule(), first, tcpBusy, httpBusy, broken, last);

            app.Start();

            Assert.Equal(new IModule[] { first, tcpBusy, httpBusy, broken, last }, started);
            // The configuration and logging modules keep the first two places under their
            // namespace names. After them, only the two modules that started cleanly remain.
            Assert.Equal(new[] { "CoCon.Framework.Configuration", "CoCon.Framework.Logging" }, app.Modules.Take(2).Select(m => m.Name));
            Assert.Equal(new IModule[] { first, last }, app.Modules.Skip(2));
            // Only the busy-port faults are expected as system requirement issues: a direct
            // AddressAlreadyInUseException for port 5000 and an HttpListenerException, wrapped as
            // the inner exception, for port 9000. Port 7000's InvalidOperationException is not
            // reported.
            Assert.Equal(new[] { 5000, 9000 }, app.Container.Resolve<SystemRequirementAssist>().SystemRequirementIssues.Select(i => i.Port));
        }

        [Fact]
        public async Task Container_InjectsLoggersAndSendsRequestsToTheirHandlers()
        {
            var app = TestApplication.Create(new ConfigurationModule(), new LoggingModule(), new DomainModule(), new TestModule(new List<IModule>()));

            Assert.NotNull(app.Container.Resolve<LoggedService>().Log);
            // Send returning 42 means the request reached AnswerHandler, whose Handle always
            // returns that number.
            Assert.Equal(42, await app.Container.Resolve<IMediator>().Send(new Answer()));
        }

        [Fact]
        public void Configuration_ReadsAppSettingsAndDatabasePaths()
        {
            var app = TestApplication.Create(new ConfigurationModule());

            // The application's configuration is expected to hold Web.Url as the loopback address
            // on port 19000, which the web tests also use. An unknown key gives null rather than
            // an exception.
            Assert.Equal("http://127.0.0.1:19000/", app.Config.GetAppSetting("Web.Url").Value);
            Assert.Null(app.Config.GetAppSetting("No.Such.Key"));
            // Test.Repository maps to test-repository.db under the base directory, the same file
            // that the upgrade test and DeleteDatabases touch.
            Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test-repository.db"), app.Config.GetDatabaseFilePath("Test.Repository"));
        }

        [Fact]
        public void LiteDbUpgrades_RunOnlyForDatabasesThatExist()
        {
            // Starts with no databases, then creates an empty test-repository.db so that only
            // Test.Repository exists on disk.
            TestApplication.DeleteDatabases();
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test-repository.db"), "");
            var steps = new[] { new UpgradeStep("Test.Repository"), new UpgradeStep("Missing.Repository") };

            // Building the Application is enough: the assertions expect the steps to have run
            // without Start being called.
            TestApplication.Create(new ConfigurationModule(), new TestModule(new List<IModule>(), upgrades: steps));

            Assert.Equal(1, steps[0].Runs);
            Assert.Equal(0, steps[1].Runs);
        }

        private class TestModule : ModuleBase
        {
            private readonly List<IModule> _started;
            private readonly int _port;
            private readonly Exception _fault;
            private readonly IUpdateLiteDB[] _upgrades;

            /// <summary>
            /// The port defaults to 0 and the fault to null, which gives a module that starts
            /// cleanly. Upgrades default to an empty array so Load can always loop over them.
            /// </summary>
            public TestModule(List<IModule> started, int port = 0, Exception fault = null, IUpdateLiteDB[] upgrades = null)
            {
                _started = started;
                _port = port;
                _fault = fault;
                _upgrades = upgrades ?? new IUpdateLiteDB[0];
            }

            public override int Port => _port;

            /// <summary>
            /// Each TestModule registers SystemRequirementAssist as a single instance, so the
            /// issues recorded during Start can be read back from the container.
            /// </summary>
            protected override void Load(ContainerBuilder builder)
            {
                builder.RegisterType<SystemRequirementAssist>().SingleInstance();
                builder.RegisterType<LoggedService>();
                foreach (var upgrade in _upgrades)
                    builder.RegisterInstance(upgrade).As<IUpdateLiteDB>();
            }

            public override void Start(IApplicationContext context)
            {
                // The module is recorded before the fault is thrown, so a failing module still
                // appears in the started list.
                _started.Add(this);
                if (_fault != null)
                    throw _fault;
            }
        }

        public class LoggedService
        {
            /// <summary>
            /// ILog is supplied by the container. A non-null value shows that loggers are injected
            /// into constructor parameters.
            /// </summary>
            public LoggedService(ILog log) => Log = log;

            public ILog Log { get; }
        }

        public class Answer : IRequest<int>
        {
        }

        public class AnswerHandler : IRequestHandler<Answer, int>
        {
            public Task<int> Handle(Answer request, CancellationToken cancellationToken) => Task.FromResult(42);
        }

        private class UpgradeStep : IUpdateLiteDB
        {
            public UpgradeStep(string name) => Name = name;

            public string Name { get; }

            public Version Version => new Version(1, 0, 1);

            /// <summary>
            /// Counts UpdateLiteDB calls so the test can tell which steps the upgrader ran.
            /// </summary>
            public int Runs { get; private set; }

            public void UpdateLiteDB() => Runs++;
        }
    }
}
