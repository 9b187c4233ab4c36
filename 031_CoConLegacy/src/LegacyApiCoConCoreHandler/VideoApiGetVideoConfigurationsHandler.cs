/*
 * Answers a legacy request for the video configuration list by fetching every configuration from
 * the video module and returning only each one's Id and Name as JSON.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CoCon.Legacy.LegacyApiHandler;
using CoCon.Video;
using CoCon.Video.Data;
using Newtonsoft.Json;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    public class VideoApiGetVideoConfigurationsHandler : ILegacyApiHandler
    {
        private readonly VideoErsModule _module;

        public VideoApiGetVideoConfigurationsHandler(VideoErsModule videoErsModule)
        {
            _module = videoErsModule;
        }

        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            try
            {
                var responseData = await _module.GetAllConfigurations();

                // The body nests the list as
                // {"GetVideoConfigurationsResponse":{"VideoConfigurations":[{"Id":…,"Name":…}]}}.
                // The Select is evaluated during serialization inside the try, so failures while
                // projecting are caught too.
                return await LegacyApiResponse.GenerateResponseWithStreamContent(
                    HttpStatusCode.OK,
                    JsonConvert.SerializeObject(new
                    {
                        GetVideoConfigurationsResponse = new
                        {
                            VideoConfigurations = responseData.Select(x => new { x.Id, x.Name })
                        }
                    }));
            }
            catch (Exception)
            {
                // Any failure still answers HTTP 200, with the plain body "-1" instead of JSON.
                return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
            }
        }
    }
}
