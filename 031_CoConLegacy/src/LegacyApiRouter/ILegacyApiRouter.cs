/*
 * Contract for a router that is itself a legacy API handler and takes in further handlers, each
 * registered together with a filter.
 */
using System.Net.Http;
using Autofac;
using CoCon.Framework;
using CoCon.Framework.Legacy;
using CoCon.Legacy.LegacyApiHandler;
using Common.Logging;

namespace CoCon.Legacy.LegacyApiRouter
{
    public interface ILegacyApiRouter : ILegacyApiHandler
    {
        void InjectLegacyApiHandler(IRouterFilter routerFilter, ILegacyApiHandler legacyApiHandler);
    }
}
