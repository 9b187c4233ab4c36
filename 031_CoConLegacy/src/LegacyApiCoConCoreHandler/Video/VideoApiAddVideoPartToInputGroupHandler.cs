/*
 * Adds one video input part to an input group of the current configuration and returns the saved
 * configuration as JSON. VInputGroupId picks the group, and VInputPartId must match an input
 * reported by the module. The part id is appended to the group's inputs array, the whole
 * configuration is passed to SetCurrentConfiguration, and the configuration it returns is
 * translated into the legacy model. Any failure, including a part already in the group, gives HTTP
 * 200 with body "-1".
 */
using Newtonsoft.Json;
using CoCon.Legacy.LegacyApiHandler;
using CoCon.Video;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video
{
    public class VideoApiAddVideoPartToInputGroupHandler : ILegacyApiHandler
    {
        private readonly VideoErsModule _module;

        public VideoApiAddVideoPartToInputGroupHandler(VideoErsModule videoErsModule)
        {
            _module = videoErsModule;
        }

        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            try
            {
                LegacyApiRequest parsedRequest = LegacyApiRequest.ParseLegacyApi(request);
                
                var configuration = await _module.GetCurrentConfiguration();

                // Single throws when no group, or more than one, has the id; the query value is
                // parsed again for each group compared.
                var inputGroup = configuration.inputGroups.Single(x => x.id == int.Parse(parsedRequest.QueryNameValues["VInputGroupId"]));
                // First throws when the module lists no input with that id, so only known inputs
                // can be added.
                var input = (await _module.GetInputs()).First(x => x.id == int.Parse(parsedRequest.QueryNameValues["VInputPartId"]));
                if(inputGroup.inputs.Contains(input.id))
                {
                    throw new ApplicationException("Video part already exists");
                }
                // Arrays have a fixed length, so a new array is built with the id at the end; for
                // example, [3, 5] plus 7 gives [3, 5, 7].
                inputGroup.inputs = inputGroup.inputs.Concat(new int[] { input.id }).ToArray();

                var result = await _module.SetCurrentConfiguration(configuration);


                return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, JsonConvert.SerializeObject(new { AddVideoPartToInputGroup = new { VideoConfiguration = Models.VideoConfiguration.Translate(result) } }));

            }
            catch (Exception err)
            {
                return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
            }
        }
    }
}
