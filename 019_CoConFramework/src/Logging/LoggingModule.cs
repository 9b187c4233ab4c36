/*
 * Sets up logging for the container. Load chooses an NLog configuration for Common.Logging, and
 * hooks are attached to every component registration. After activation, each public, writable,
 * non-indexed ILog property of the new instance gets a logger named for the instance's concrete
 * type.
 */
using System.Linq;
using Autofac;
using Autofac.Core;
using Common.Logging;
using Common.Logging.Configuration;
using Common.Logging.NLog;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace CoCon.Framework.Logging
{
    public partial class LoggingModule : ModuleBase
    {
        private static void InjectLoggerProperties(object instance)
        {
            var instanceType = instance.GetType();
            var properties = instanceType.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                                .Where(p => p.PropertyType == typeof(ILog) && p.CanWrite && p.GetIndexParameters().Length == 0);
            // Injection happens after construction, so constructors can't use these properties
            // yet.
            foreach (var propertyToSet in properties)
                propertyToSet.SetValue(instance, Common.Logging.LogManager.GetLogger(instanceType), null);
        }

        protected override void AttachToComponentRegistration(IComponentRegistry componentRegistry, IComponentRegistration registration)
        {

            registration.Preparing += OnComponentPreparing;
            
            // Activated fires whenever an instance is created, which includes each new instance of
            // a non-singleton component.
            registration.Activated += (sender, e) => InjectLoggerProperties(e.Instance);

        }

        protected override void Load(ContainerBuilder builder)
        {
            // When NLog already has a configuration, the adapter is told to read NLog.config.
            if (NLog.LogManager.Configuration != null)
            {
                var dictionary = new NameValueCollection { { "configType", "FILE" }, { "configFile", "NLog.config" } };
                Common.Logging.LogManager.Adapter = new NLogLoggerFactoryAdapter(dictionary);
            }
            else
            {
                // Fallback: all loggers at Trace level and above go to a coloured console, with
                // timestamp, upper-case level, message and full exception text.
                var config = new LoggingConfiguration();
                var consoleTaget = new ColoredConsoleTarget
                {
                    Layout = @"${longdate} ${uppercase:${level}} ${message} ${exception:format=ToString}"
                };
                config.AddTarget("console", consoleTaget);
                config.LoggingRules.Add(new LoggingRule("*", NLog.LogLevel.Trace, consoleTaget));
                NLog.LogManager.Configuration = config;

                var dictionary = new NameValueCollection { { "configType", "INLINE" } };
                Common.Logging.LogManager.Adapter = new NLogLoggerFactoryAdapter(dictionary);
            }
        }
    }
}
