/*
 * Serves the legacy SetVideoStreamProperties call. It renames one stream of the current
 * configuration and sets whether delegates can use it, then stores the configuration as current
 * and replies with the translated result. Any failure gives status 200 with the body -1.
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

	public class VideoApiSetVideoStreamPropertiesHandler : ILegacyApiHandler
	{
		private readonly VideoErsModule _module;

		public VideoApiSetVideoStreamPropertiesHandler(VideoErsModule videoErsModule)
		{
			this._module = videoErsModule;
		}

		public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			try
			{
				var parsedRequest = LegacyApiRequest.ParseLegacyApi(request);

				var configuration = await this._module.GetCurrentConfiguration();
				// Single needs exactly one stream whose id equals VideoStreamId, otherwise it
				// throws.
				var stream = configuration.videoStreams.Single(x => x.id == int.Parse(parsedRequest.QueryNameValues["VideoStreamId"]));

				stream.name = parsedRequest.QueryNameValues["VideoStreamName"];
				// bool.Parse accepts "true" or "false" in any letter case. A value such as "1" or
				// an empty value throws, so the name change made just above is not stored.
				stream.isEnabled = bool.Parse(parsedRequest.QueryNameValues["IsAvailableForDelegates"]);

				var updatedConfiguration = await _module.SetCurrentConfiguration(configuration);

				return await LegacyApiResponse.GenerateResponseWithStreamContent(
					HttpStatusCode.OK,
					JsonConvert.SerializeObject(
						new { SetVideoStreamProperties = new { data = Models.VideoConfiguration.Translate(updatedConfiguration) } }));
			}
			catch (Exception)
			{
				return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
			}
		}
	}
}
