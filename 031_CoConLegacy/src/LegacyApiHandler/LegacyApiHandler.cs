/*
 * Two contracts: a handler turns an HTTP request into a LegacyApiResponse asynchronously, and a
 * filter decides whether a given LegacyApiRequest can be handled.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace CoCon.Legacy.LegacyApiHandler
{
    public interface ILegacyApiHandler
    {
        Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken);
    }

    public interface IRouterFilter
    {
        bool CanBeHandled(LegacyApiRequest legacyApiRequest);
    }
}
