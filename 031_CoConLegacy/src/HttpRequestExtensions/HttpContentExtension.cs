/*
 * Copies HttpContent by reading its whole body into a new MemoryStream and adding its headers
 * again. A blocking form and an awaitable form both return the same kind of copy.
 */
namespace CoCon.Legacy.HttpRequestExtensions
{
    using System.IO;
    using System.Net.Http;
    using System.Threading.Tasks;

    public static class HttpContentExtension
    {
        public static HttpContent Clone(this HttpContent content)
        {
			// A null content gives null, so requests without a body can still be cloned.
			if (content == null)
			{ 
				return null; 
			}

			var ms = new MemoryStream();
			content.CopyToAsync(ms).Wait();
			// The position is set back to zero so the clone reads the buffer from its start.
			ms.Position = 0;
			
			var clone = new StreamContent(ms);
            foreach (var h in content.Headers)
			{
                clone.Headers.Add(h.Key, h.Value);
			}
			
			return clone;
        }

        public static async Task<HttpContent> CloneAsync(this HttpContent content)
        {
			if (content == null) { 
				return null; 
			}

			var ms = new MemoryStream();
			await content.CopyToAsync(ms).ConfigureAwait(false);
			ms.Position = 0;
			
			var clone = new StreamContent(ms);
            foreach (var h in content.Headers)
			{
                clone.Headers.Add(h.Key, h.Value);
			}
			
			return clone;
        }
    }
}
