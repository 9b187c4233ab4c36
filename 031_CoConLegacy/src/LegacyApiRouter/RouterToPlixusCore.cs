/*
 * Router with one route, from PlixusCoreRouterFilter to PlixusCoreRouterHandler;
 * WebApiProxyHandler tries it second, after RouterToCoConCore.
 */
using CoCon.Legacy.LegacyApiHandler;

namespace CoCon.Legacy.LegacyApiRouter
{
  public class RouterToPlixusCore : BaseRestApiRouter
  {
    public RouterToPlixusCore(PlixusCoreRouterFilter plixusCoreRouterFilter,
                              PlixusCoreRouterHandler plixusCoreRouterHandler)
    {
      InjectLegacyApiHandler(plixusCoreRouterFilter, plixusCoreRouterHandler);
    }
  }
}
