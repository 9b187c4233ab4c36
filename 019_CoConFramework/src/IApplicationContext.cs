/*
 * Contract for shared application state: an Autofac container, the loaded modules, a logger and
 * configuration.
 */
using System.Collections.Generic;

using Autofac;

using Common.Logging;

using Configuration;

namespace CoCon.Framework
{
    public interface IApplicationContext
    {
        IContainer Container { get; }
        IEnumerable<IModule> Modules { get; }
        ILog Logger { get; }
        IConfigurationProvider Config { get; }

    }
}
