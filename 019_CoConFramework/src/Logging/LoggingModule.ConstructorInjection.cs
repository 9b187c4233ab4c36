using System.Linq;
using Autofac;
using Autofac.Core;
using Common.Logging;

namespace CoCon.Framework.Logging
{
    public partial class LoggingModule
    {
        /// <summary>
        /// Constructor injection: an ILog parameter gets a logger named after the component's
        /// type.
        /// </summary>
        private static void OnComponentPreparing(object sender, PreparingEventArgs e)
        {
            var type = e.Component.Activator.LimitType;
            e.Parameters = e.Parameters.Union(new[]
            {
                new ResolvedParameter((p, i) => p.ParameterType == typeof(ILog), (p, i) => LogManager.GetLogger(type))
            });
        }
    }
}
