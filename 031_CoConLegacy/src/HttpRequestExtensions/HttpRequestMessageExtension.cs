/*
 * Builds a new HttpRequestMessage with the same method, URI, version, body, properties and
 * headers, so one request can be sent again. The body goes through the HttpContent clone helpers.
 */
namespace CoCon.Legacy.HttpRequestExtensions
{
    using System.Net.Http;
    using System.Threading.Tasks;

    public static class HttpRequestMessageExtension
    {
        public static HttpRequestMessage Clone(this HttpRequestMessage request)
        {
			// When the request has no body, Content.Clone() on null returns null, so the clone
			// also has no body.
			var clone = new HttpRequestMessage(request.Method, request.RequestUri)
			{
                Content = request.Content.Clone(),
                Version = request.Version
            };

			foreach (var prop in request.Properties)
			{
                clone.Properties.Add(prop);
			}
            foreach (var header in request.Headers)
            {
                // Headers are added without validation so the values the original held are kept as
                // they were.
                clone.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
			
			return clone;
        }

        public static async Task<HttpRequestMessage> CloneAsync(this HttpRequestMessage request)
        {
			var clone = new HttpRequestMessage(request.Method, request.RequestUri)
			{
                Content = await request.Content.CloneAsync().ConfigureAwait(false),
                Version = request.Version
            };

			foreach (var prop in request.Properties)
			{
                clone.Properties.Add(prop);
			}
			
            foreach (var header in request.Headers)
            {
                clone.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
			
			return clone;
        }
    }
}
