/*
 * Lists every selector known to the module as JSON and reads no query values; the request is not
 * parsed. Each selector becomes an object holding its Id and its type converted with ToString,
 * wrapped as GetVideoOutputParts.Selectors. Any exception gives HTTP 200 with "-1".
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using CoCon.Legacy.LegacyApiHandler;
using CoCon.Video;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video
{
    public class VideoApiGetVideoSelectorsHandler : ILegacyApiHandler
    {
        private readonly VideoErsModule _module;

        public VideoApiGetVideoSelectorsHandler(VideoErsModule videoErsModule)
        {
            _module = videoErsModule;
        }

        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            try
            {
                var inputs = await _module.GetSelectors();
                // Select is lazy, so the projection runs during serialization, which is still
                // inside the try.
                var result = new { Selectors = inputs.Select(x => new
                {
                    Id = x.id,
                    Type = x.type.ToString()
                })};
                return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, JsonConvert.SerializeObject(new { GetVideoOutputParts = result }));
            }
            catch (Exception err)
            {
                return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
            }
        }
    }
}
