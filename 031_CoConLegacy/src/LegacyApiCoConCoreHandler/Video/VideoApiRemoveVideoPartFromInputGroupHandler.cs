/*
 * Removes one video input part from an input group of the current configuration and returns the
 * stored result as JSON. VInputGroupId picks the group and VInputPartId the part; the part is
 * checked only against the group, not against the module's input list. The trimmed configuration
 * goes through SetCurrentConfiguration, and the returned value is translated under
 * RemoveVideoPartFromInputGroup. A part that is not in the group, or any other failure, gives HTTP
 * 200 with "-1".
 */
using CoCon.Legacy.LegacyApiHandler;
using CoCon.Video;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video
{
	public class VideoApiRemoveVideoPartFromInputGroupHandler : ILegacyApiHandler
	{
		private readonly VideoErsModule _module;

		public VideoApiRemoveVideoPartFromInputGroupHandler(VideoErsModule videoErsModule)
		{
			_module = videoErsModule;
		}

		public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			try
			{

				LegacyApiRequest parsedRequest = LegacyApiRequest.ParseLegacyApi(request);

				var configuration = await _module.GetCurrentConfiguration();

				// Single throws when zero or several groups carry the id, which ends in "-1".
				var inputGroup = configuration.inputGroups.Single(x => x.id == int.Parse(parsedRequest.QueryNameValues["VInputGroupId"]));

				var inputId = int.Parse(parsedRequest.QueryNameValues["VInputPartId"]);

				if (!inputGroup.inputs.Contains(inputId))
				{
					throw new ApplicationException("Video part not exists");
				}

				// Except returns distinct values, so repeated ids also collapse; for example, [3,
				// 7, 3, 5] without 7 gives [3, 5].
				inputGroup.inputs = inputGroup.inputs.Except(new int[] { inputId }).ToArray();

				var result = await _module.SetCurrentConfiguration(configuration);

				return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, JsonConvert.SerializeObject(new { RemoveVideoPartFromInputGroup = new { VideoConfiguration = Models.VideoConfiguration.Translate(result) } }));

			}
			catch (Exception err)
			{
				return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
			}
		}
	}
}
