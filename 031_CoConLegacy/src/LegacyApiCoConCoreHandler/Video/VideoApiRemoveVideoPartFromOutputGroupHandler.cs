/*
 * Serves the legacy RemoveVideoPartFromOutputGroup call. It edits the current configuration in
 * memory by taking one output part id out of one output group, stores the result as current, and
 * replies with the translated result under a VideoConfiguration key. Any failure gives status 200
 * with the body -1.
 */
namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using CoCon.Legacy.LegacyApiCoConCoreHandler.Video.Models;
    using CoCon.Legacy.LegacyApiHandler;
    using Newtonsoft.Json;
    using CoCon.Video;
    using CoCon.Video.Data;

    public class VideoApiRemoveVideoPartFromOutputGroupHandler : ILegacyApiHandler
    {
        private readonly VideoErsModule _module;

        public VideoApiRemoveVideoPartFromOutputGroupHandler(VideoErsModule videoErsModule)
        {
            this._module = videoErsModule;
        }

        public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            try
            {
                var parsedRequest = LegacyApiRequest.ParseLegacyApi(request);
                var configuration = await this._module.GetCurrentConfiguration();

                // Single requires exactly one group whose id equals VOutputGroupId. No match or
                // several matches throw and lead to the -1 reply.
                var outputGroup = configuration.selectorGroups.Single(x => x.id == int.Parse(parsedRequest.QueryNameValues["VOutputGroupId"]));
                var outputPartId = int.Parse(parsedRequest.QueryNameValues["VOutputPartId"]);

                // A part id that is not in the group fails here and does not write an unchanged
                // configuration.
                if (!outputGroup.selectors.Contains(outputPartId))
                {
                    throw new ApplicationException("Video part not exists");
                }

                // Except also drops repeats among the remaining ids: selectors [3,5,3,7] minus 5
                // become [3,7].
                outputGroup.selectors = outputGroup.selectors.Except(new[] { outputPartId }).ToArray();

                // The reply is built from the configuration the module returns, not from the local
                // copy.
                var updatedConfiguration = await _module.SetCurrentConfiguration(configuration);

                return await LegacyApiResponse.GenerateResponseWithStreamContent(
                    HttpStatusCode.OK,
                    JsonConvert.SerializeObject(
                        new { RemoveVideoPartFromOutputGroup = new { VideoConfiguration = Models.VideoConfiguration.Translate(updatedConfiguration) } }));
            }
            catch (Exception)
            {
                return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
            }
        }
    }
}
