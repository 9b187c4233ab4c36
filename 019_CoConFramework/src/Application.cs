/*
 * Runs a fixed set of modules. The constructor builds one shared AutoMapper configuration and one
 * Autofac container from all of them. Start then starts each module in the given order, with this
 * object as its context. A module that throws is logged and dropped, and a port conflict is
 * recorded as a system-requirement issue. Stop and Resume afterwards act only on the modules that
 * started.
 */
using AutoMapper;
using Autofac;
using Common.Logging;
using CoCon.Framework.SystemRequirement;
using CoCon.Framework.UpdateLiteDB;
using System;
using System.Collections.Generic;
using System.Net;
using System.ServiceModel;

namespace CoCon.Framework
{
    public class Application : IApplicationContext
    {
        /// <summary>
        /// Holds the constructor's modules until Start replaces it with only those that started.
        /// </summary>
        private List<IModule> _modules;

        public IEnumerable<IModule> Modules { get { return _modules; } }

        public IContainer Container { get; }
        public ILog Logger { get; set; }
        public global::Configuration.IConfigurationProvider Config { get; set; }

        public Application(params IModule[] modules)
        {
            _modules = new List<IModule>(modules);

            ConfigureMappings();
            Container = CreateContainer();
            // Fills settable properties that are still unset from what the container can resolve,
            // so Config gets a value here only if its type is registered; Logger is overwritten on
            // the next line.
            Container.InjectUnsetProperties(this);
            Logger = LogManager.GetLogger<Application>();

            LiteDBUpgrader.UpdateLiteDB(Container, Logger);
        }

        public void Start()
        {
            Logger.Info("Starting application...");
            var systemRequirementAssist = Container.Resolve<SystemRequirementAssist>();
            // Issues from an earlier Start are cleared so the assist reflects only this run.
            systemRequirementAssist.ClearIssue();

            var startedModules = new List<IModule>();
            foreach (var module in _modules)
                try
                {
                    Logger.Info($"Starting module {module.Name}...");
                    module.Start(this);
                    startedModules.Add(module);

                    Logger.Info($"Module {module.Name} started");
                }
                catch (Exception e)
                {
                    // Both conflict cases record the module's Port: AddressAlreadyInUseException
                    // is matched directly, and HttpListenerException only as the inner exception;
                    // any other failure is only logged.
                    if (e is AddressAlreadyInUseException)
                    {
                        systemRequirementAssist.AddIssue(new SystemRequirementIssue
                        {
                            Port = module.Port
                        });
                    }
                    else if (e.InnerException != null && e.InnerException is HttpListenerException)
                    {
                        systemRequirementAssist.AddIssue(new SystemRequirementIssue
                        {
                            Port = module.Port
                        });
                    }

                    Logger.Error(e);
                    Logger.Warn($"Failed to start module {module.Name}");
                }

            // Failed modules drop out here, so Stop never calls Stop on a module that did not
            // start.
            _modules = startedModules;

            Logger.Info("Application started");
        }

        public void Stop()
        {
            Logger.Info("Stopping application...");

            // Unlike Start, an exception from a module propagates to the caller.
            foreach (var module in _modules)
            {
                Logger.Info($"Stopping module {module.Name}...");
                module.Stop();

                Logger.Info($"Module {module.Name} stopped");
            }

            Logger.Info("Application stopped");
        }

        public void Resume()
        {
            Logger.Info("Resuming application...");

            foreach (var module in _modules)
            {
                Logger.Info($"Resuming module {module.Name}...");
                module.Resume();

                Logger.Info($"Module {module.Name} resumed");
            }

            Logger.Info("Application resumed");
        }

        public void Suspend()
        {
            Logger.Info("Suspending application...");
        }

        private IContainer CreateContainer()
        {
            var builder = new ContainerBuilder();

            _modules.ForEach(m => builder.RegisterModule(m));

            return builder.Build();
        }

        private void ConfigureMappings()
        {
            Mapper.Initialize(cfg =>
            {
                foreach (var module in _modules)
                    module.ConfigureMappings(cfg);
            });
        }
    }
}
