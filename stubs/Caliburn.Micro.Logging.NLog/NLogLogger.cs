// Stand-in for Caliburn.Micro.Logging.NLog: Caliburn.Micro's log written to the NLog logger named after the type.
using System;

namespace Caliburn.Micro.Logging.NLog
{
    public class NLogLogger : ILog
    {
        private readonly global::NLog.Logger _logger;

        public NLogLogger(Type type)
        {
            _logger = global::NLog.LogManager.GetLogger(type.FullName);
        }

        public void Info(string format, params object[] args) => _logger.Info(format, args);

        public void Warn(string format, params object[] args) => _logger.Warn(format, args);

        public void Error(Exception exception) => _logger.Error(exception, exception.Message);
    }
}
