/*
 * Router whose filter-handler pairs come from constructor arguments; a later pair with an equal
 * filter replaces an earlier one.
 */
using System;
using System.Net.Http;
using CoCon.Legacy.LegacyApiHandler;

namespace CoCon.Legacy.LegacyApiRouter
{
  public class RouterToCoConCore : BaseRestApiRouter
  {
    public RouterToCoConCore(params Tuple<IRouterFilter, ILegacyApiHandler>[] handlerTuples)
    {
      foreach (var ht in handlerTuples)
        InjectLegacyApiHandler(ht.Item1, ht.Item2);
    }
  }
}
