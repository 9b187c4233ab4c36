/*
 * Forwards a request to the same host, path and query but changes its port to 8891. The reply is
 * wrapped as a handled LegacyApiResponse, and the incoming request object itself is modified.
 */
using CoCon.Framework.Legacy;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CoCon.Legacy.LegacyApiHandler
{
    public class LegacyCoConRouterHandler : ILegacyApiHandler
    {
        protected CoCon.Framework.Legacy.ISettingsProvider _settingsProvider;
        readonly HttpClient _client;

        ~LegacyCoConRouterHandler()
        {
            _client.Dispose();
        }

        public LegacyCoConRouterHandler(ISettingsProvider settingsProvider)
        {
            _settingsProvider = settingsProvider;

            _client = new HttpClient();
            // With no timeout, only the cancellation token can end a request that never answers.
            _client.Timeout = Timeout.InfiniteTimeSpan;
        }

        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var uriBuilder = new UriBuilder(request.RequestUri);
            uriBuilder.Port = 8891;
            if (request.Method == HttpMethod.Get)
            {
                // This is a HttpContent which Method is Get is not allowed.
                request.Content = null;
            }
            request.RequestUri = uriBuilder.Uri;
            // ResponseHeadersRead returns as soon as the headers arrive, leaving the body to
            // stream to the caller.
            return new LegacyApiResponse(
                await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken));
        }
    }
}
