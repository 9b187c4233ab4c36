/*
 * Wraps the HttpResponseMessage returned to a legacy caller together with an IsHandled flag. Its
 * factories build one either from a status code and text or from a ready response. Every factory
 * here sets IsHandled to true; only the two-argument constructor can set it false.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace CoCon.Legacy.LegacyApiHandler
{
    public class LegacyApiResponse
    {
        public bool IsHandled { get; private set; }

        /// <summary>
        /// 真正回傳的 Response
        /// 
        /// 已經同意，除了 Url 以外，可以回傳任何東西。
        /// 如果不行，則要用文字格式去套。
        /// </summary>
        /// <value>The response message.</value>
        public HttpResponseMessage ResponseMessage { get; private set; }

        public LegacyApiResponse(HttpResponseMessage httpResponse)
            : this(httpResponse, true)
        {
        }

        public LegacyApiResponse(HttpResponseMessage httpResponse, bool isHandled)
        {
            IsHandled = isHandled;
            ResponseMessage = httpResponse;
        }

        /// <summary>
        /// 最簡易的 Response， 只有帶 Message 而已。
        /// 如果要更完整的 Response 請回傳更完整的 Response。
        /// 
        /// 回傳對於 Legacy API 來說， 實際上是把文字丟回源端，意義不大。
        /// </summary>
        /// <returns>The task response.</returns>
        /// <param name="code">Code.</param>
        /// <param name="message">Message.</param>
        public static async Task<LegacyApiResponse> GenerateTaskResponse(HttpStatusCode code, string message)
        {
            // The message is sent as-is as a UTF-8 application/json body, so the caller must
            // already supply JSON text; nothing is serialized here.
            return await Task.Run(() =>
                new LegacyApiResponse(
                    new HttpResponseMessage(code)
                    {
                        Content = new StringContent(message, System.Text.Encoding.UTF8, "application/json")
                    }, true)
            );
        }

        /// <summary>
        /// 此函數把 message 序列化為 JSON 的 stream content
        /// </summary>
        /// <returns>The task response.</returns>
        /// <param name="code">Code.</param>
        /// <param name="message">Message.</param>
        public static async Task<LegacyApiResponse> GenerateResponseWithStreamContent(HttpStatusCode code, string message)
        {
            // Unlike GenerateTaskResponse, this runs the string through the JSON serializer, so a
            // message of ok reaches the client as the quoted JSON string "ok".
            return await Task.FromResult(
                new LegacyApiResponse(
                    new HttpResponseMessage(code)
                    {
                        Content = CreateHttpContent(message)
                    }, true)
            );
        }
        private static HttpContent CreateHttpContent(object content)
        {
            HttpContent httpContent = null;

            // A null content object yields a response with no content at all.
            if (content != null)
            {
                var ms = new System.IO.MemoryStream();
                SerializeJsonIntoStream(content, ms);
                // Serializing leaves the position at the end, so the stream must be rewound or
                // StreamContent would send an empty body.
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                httpContent = new StreamContent(ms);
                httpContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
            }

            return httpContent;
        }
        private static void SerializeJsonIntoStream(object value, System.IO.Stream stream)
        {
            // The writer uses UTF-8 without a byte-order mark and leaves the stream open.
            // Disposing the writers therefore does not close the MemoryStream that StreamContent
            // still reads.
            using (var sw = new System.IO.StreamWriter(stream, new System.Text.UTF8Encoding(false), 1024, true))
            using (var jtw = new Newtonsoft.Json.JsonTextWriter(sw) { Formatting = Newtonsoft.Json.Formatting.None })
            {
                var js = new Newtonsoft.Json.JsonSerializer();
                js.Serialize(jtw, value);
                // Flushing pushes buffered text through to the stream before the caller rewinds
                // it.
                jtw.Flush();
            }
        }

        /// <summary>
        /// 轉爲  LegacyApiResponse， 讓外面方便使用。
        /// </summary>
        /// <returns>The task response.</returns>
        /// <param name="httpResponse">Http response.</param>
        public static async Task<LegacyApiResponse> GenerateTaskResponse(HttpResponseMessage httpResponse)
        {
            return await Task.Run(() =>
                new LegacyApiResponse(httpResponse, true)
            );
        }
    }
}
