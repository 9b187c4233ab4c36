/*
 * Lists every input known to the module as JSON and reads no query values; the request is not even
 * parsed. Each input becomes an object holding its Id and its type converted with ToString,
 * wrapped as GetVideoInputParts.Inputs. Any exception gives HTTP 200 with "-1".
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CoCon.Legacy.LegacyApiHandler;
using CoCon.Video;
using System.Net.Http;
using System.Threading;
using System.Net;
using Newtonsoft.Json;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video
{
    public class VideoApiGetVideoInputsHandler : ILegacyApiHandler
    {
        private readonly VideoErsModule _module;

        public VideoApiGetVideoInputsHandler(VideoErsModule videoErsModule)
        {
            _module = videoErsModule;
        }

        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            try
            {
                var inputs = await _module.GetInputs();
                // Select is lazy, so the projection runs when JsonConvert serializes the result,
                // and an error in it is still caught below.
                var result = new { Inputs = inputs.Select(x => new
                {
                    Id = x.id,
                    Type = x.type.ToString()
                })};
                return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, JsonConvert.SerializeObject(new { GetVideoInputParts = result }));
            }
            catch (Exception err)
            {
                return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
            }
        }
    }
}
