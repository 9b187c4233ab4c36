/*
 * Disconnects the API client named by the request's "Id" query value when a client is found. It
 * then always forwards the request to the LegacyCoConRouterHandler and returns that response,
 * whatever the disconnect outcome.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using Common.Logging;
using CoCon.Legacy.LegacyApiHandler;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    public class DisconnectApiHandler : ILegacyApiHandler
    {
        private ApiClientAggregate _apiClientAggregate;
        private LegacyCoConRouterHandler _legacyCoConHandler;
        private readonly ILog _log;

        public DisconnectApiHandler(
            ApiClientAggregate apiClientAggregate,
            LegacyCoConRouterHandler legacyCoConHandler,
            ILog log)
        {
            _apiClientAggregate = apiClientAggregate;
            _legacyCoConHandler = legacyCoConHandler;
            _log = log;
        }

        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            {
                // A missing or malformed Id leaves id as Guid.Empty, and that value is still
                // passed to the lookup.
                System.Guid.TryParse(request.RequestUri.ParseQueryString()["Id"], out var id);
                var apiClient = _apiClientAggregate.GetApiClient(id);

                if (apiClient != null)
                {
                    int disconnected = await apiClient.DisconnectAsync();
                    // A result of -1 is only logged; it does not stop the forward below.
                    if (disconnected == -1)
                    {
                        _log.ErrorFormat("[ERS Disconnect] {0}", "Disconnect error");
                    }
                }
            }
            return await _legacyCoConHandler.HandleHttpRequest(request, cancellationToken);
        }
    }
}
