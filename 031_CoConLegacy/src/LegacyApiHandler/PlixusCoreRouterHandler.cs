/*
 * Forwards a request to the host stored in the "UniCos_IP" setting, keeping the scheme, port, path
 * and query. The reply is wrapped as a handled LegacyApiResponse.
 */
using CoCon.Framework.Legacy;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CoCon.Legacy.LegacyApiHandler
{
    public class PlixusCoreRouterHandler : ILegacyApiHandler
    {
        protected CoCon.Framework.Legacy.ISettingsProvider _settingsProvider;
        readonly HttpClient _client;

        ~PlixusCoreRouterHandler() {
            _client.Dispose();
        }

        public PlixusCoreRouterHandler(ISettingsProvider settingsProvider)
        {
            _settingsProvider = settingsProvider;

            _client = new HttpClient();
        }

        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var uriBuilder = new UriBuilder(request.RequestUri);
            // The setting is read on every call, so an address stored by CuIpSettingHandler takes
            // effect on the next request.
            uriBuilder.Host = _settingsProvider.GetSetting("UniCos_IP");
            if (request.Method == HttpMethod.Get)
            {
                // A GET request must not carry content, otherwise the target answers "An error has occurred."
                request.Content = null;
            }
            request.RequestUri = uriBuilder.Uri;
            // This client keeps the default HttpClient timeout, unlike LegacyCoConRouterHandler,
            // and ResponseHeadersRead lets the body stream to the caller.
            return new LegacyApiResponse(
                 await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken));
        }
    }
}
