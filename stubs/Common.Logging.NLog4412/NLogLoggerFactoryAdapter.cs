// Stand-in for Common.Logging.NLog4412: Common.Logging loggers that write to NLog loggers of the same name.
// configType INLINE keeps NLog's current configuration; FILE loads the NLog XML file named by configFile.
using System;
using Common.Logging.Configuration;
using Common.Logging.Factory;
using NLog.Config;

namespace Common.Logging.NLog
{
    public class NLogLoggerFactoryAdapter : AbstractCachingLoggerFactoryAdapter
    {
        public NLogLoggerFactoryAdapter(NameValueCollection properties) : base(true)
        {
            var configType = properties?["configType"]?.ToUpperInvariant() ?? "INLINE";
            var configFile = properties?["configFile"];
            if (configType == "FILE")
            {
                if (string.IsNullOrEmpty(configFile))
                    throw new ConfigurationException("configType FILE needs a configFile.");
                if (configFile.StartsWith("~/") || configFile.StartsWith("~\\"))
                    configFile = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/') + "/" + configFile.Substring(2);
                global::NLog.LogManager.Configuration = new XmlLoggingConfiguration(configFile);
            }
            else if (configType != "INLINE")
                throw new ConfigurationException($"configType {configType} is not supported: use INLINE or FILE.");
        }

        protected override ILog CreateLogger(string name) => new NLogLogger(global::NLog.LogManager.GetLogger(name));
    }

    public class NLogLogger : AbstractLogger
    {
        private readonly global::NLog.Logger _logger;

        public NLogLogger(global::NLog.Logger logger)
        {
            _logger = logger;
        }

        public override bool IsTraceEnabled => _logger.IsTraceEnabled;
        public override bool IsDebugEnabled => _logger.IsDebugEnabled;
        public override bool IsInfoEnabled => _logger.IsInfoEnabled;
        public override bool IsWarnEnabled => _logger.IsWarnEnabled;
        public override bool IsErrorEnabled => _logger.IsErrorEnabled;
        public override bool IsFatalEnabled => _logger.IsFatalEnabled;

        protected override void WriteInternal(LogLevel level, object message, Exception exception)
        {
            var nlogLevel = ToNLogLevel(level);
            if (nlogLevel == global::NLog.LogLevel.Off || !_logger.IsEnabled(nlogLevel))
                return;
            var text = message?.ToString();
            var logEvent = global::NLog.LogEventInfo.Create(nlogLevel, _logger.Name, exception, null, text);
            _logger.Log(typeof(NLogLogger), logEvent);
        }

        private static global::NLog.LogLevel ToNLogLevel(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.All:
                case LogLevel.Trace: return global::NLog.LogLevel.Trace;
                case LogLevel.Debug: return global::NLog.LogLevel.Debug;
                case LogLevel.Info: return global::NLog.LogLevel.Info;
                case LogLevel.Warn: return global::NLog.LogLevel.Warn;
                case LogLevel.Error: return global::NLog.LogLevel.Error;
                case LogLevel.Fatal: return global::NLog.LogLevel.Fatal;
                default: return global::NLog.LogLevel.Off;
            }
        }
    }
}
