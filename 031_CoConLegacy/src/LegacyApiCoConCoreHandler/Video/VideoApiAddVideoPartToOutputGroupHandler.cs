/*
 * Adds one video output part (a selector) to a selector group of the current configuration.
 * VOutputGroupId picks the group, and VOutputPartId must name a selector known to the module. The
 * id is appended, the configuration is stored through SetCurrentConfiguration, and the returned
 * configuration is sent back as JSON under AddVideoPartToOutputGroup. Errors of any kind,
 * including an id already in the group, produce HTTP 200 with "-1".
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
    public class VideoApiAddVideoPartToOutputGroupHandler : ILegacyApiHandler
    {
        private readonly VideoErsModule _module;

        public VideoApiAddVideoPartToOutputGroupHandler(VideoErsModule videoErsModule)
        {
            _module = videoErsModule;
        }

        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            try
            {
                LegacyApiRequest parsedRequest = LegacyApiRequest.ParseLegacyApi(request);

                var configuration = await _module.GetCurrentConfiguration();
                
                // Single throws for zero or several groups with the given id, which ends in "-1".
                var selectorGroup = configuration.selectorGroups.Single(x => x.id == int.Parse(parsedRequest.QueryNameValues["VOutputGroupId"]));
                // Single also throws when the module reports the same selector id twice, not only
                // when the id is missing.
                var selector = (await _module.GetSelectors()).Single(x => x.id == int.Parse(parsedRequest.QueryNameValues["VOutputPartId"]));
                
                // Rejecting an id already present means this handler never adds a duplicate to a
                // group.
                if (selectorGroup.selectors.Contains(selector.id))
                {
                    throw new ApplicationException("Video part already exists");
                }
                // A new array is built with the id appended; for example, [2] plus 4 gives [2, 4].
                selectorGroup.selectors = selectorGroup.selectors.Concat(new int[] { selector.id }).ToArray();

                var result = await _module.SetCurrentConfiguration(configuration);


                return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, JsonConvert.SerializeObject(new { AddVideoPartToOutputGroup = new { VideoConfiguration = Models.VideoConfiguration.Translate(result) } }));

            }
            catch (Exception err)
            {
                return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
            }
        }
    }
}
