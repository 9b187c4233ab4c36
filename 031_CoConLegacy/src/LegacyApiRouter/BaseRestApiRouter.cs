/*
 * Sends each HTTP request to the first registered handler whose filter accepts it and whose
 * response is marked handled. Subclasses fill the filter-to-handler dictionary through
 * InjectLegacyApiHandler in their constructors, before HandleHttpRequest runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CoCon.Legacy.LegacyApiHandler;

namespace CoCon.Legacy.LegacyApiRouter
{
  public abstract class BaseRestApiRouter : ILegacyApiRouter, ILegacyApiHandler
  {
    #region Public functions

    public BaseRestApiRouter()
    {
      _restApiHandles = new Dictionary<LegacyApiHandler.IRouterFilter, LegacyApiHandler.ILegacyApiHandler>();
    }

    public void InjectLegacyApiHandler(IRouterFilter routerFilter, ILegacyApiHandler legacyApiHandler) 
    {
      // Uses indexer assignment, so registering an equal filter again replaces its handler instead
      // of throwing.
      _restApiHandles[routerFilter] = legacyApiHandler;
    }

    public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
    {
      var legacyApiRequest = LegacyApiRequest.ParseLegacyApi(request);

      // Copies the keys so the loop never enumerates the dictionary itself across the awaits.
      var keys = _restApiHandles.Keys.ToList();

      foreach (var key in keys)
      {
        if (!key.CanBeHandled(legacyApiRequest)) continue;

        var response = await _restApiHandles[key].HandleHttpRequest(request, cancellationToken);

        // A matching filter is not enough; a handler that declines lets the next filter be tried.
        if (!response.IsHandled) continue;

        return response;
      }
      // No handler took the request, so a 404 marked unhandled is returned and a caller can fall
      // through to another router.
      return new LegacyApiResponse(request.CreateResponse(HttpStatusCode.NotFound), false);
    }

    #endregion Public functions

    #region Private variables

    protected Dictionary<IRouterFilter, ILegacyApiHandler> _restApiHandles;

    #endregion Private variables
  }
}
