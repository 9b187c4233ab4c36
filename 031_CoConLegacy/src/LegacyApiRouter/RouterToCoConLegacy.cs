/*
 * Router with one route, from LegacyCoConRouterFilter to LegacyCoConRouterHandler;
 * WebApiProxyHandler tries it last, after the other two routers.
 */
using CoCon.Legacy.LegacyApiHandler;

namespace CoCon.Legacy.LegacyApiRouter
{
  public class RouterToCoConLegacy : BaseRestApiRouter
  {
    public RouterToCoConLegacy(LegacyCoConRouterFilter legacyCoConRouterFilter,
                              LegacyCoConRouterHandler legacyCoConRouterHandler)
    {
      InjectLegacyApiHandler(legacyCoConRouterFilter, legacyCoConRouterHandler);
    }
  }
}
