/*
 * Returns one stored video configuration, chosen by the Id query value, as JSON. The configuration
 * is translated into the legacy model and wrapped as GetVideoConfiguration.VideoConfiguration. A
 * missing configuration, an id of -1, an id that cannot be parsed or any other exception gives
 * HTTP 200 with body "-1".
 */
using Newtonsoft.Json;
using CoCon.Legacy.LegacyApiHandler;
using CoCon.Video;
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video
{
	class VideoApiGetVideoConfigurationHandler : ILegacyApiHandler
	{
		private readonly VideoErsModule _module;

		public VideoApiGetVideoConfigurationHandler(VideoErsModule videoErsModule)
		{
			_module = videoErsModule;
		}

		public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			try
			{
				LegacyApiRequest parsedRequest = LegacyApiRequest.ParseLegacyApi(request);

				int id = int.Parse(parsedRequest.QueryNameValues["Id"]);

				var configuration = await _module.GetConfiguration(id);

				if (configuration == null || configuration.id == -1)
				{
					throw new ApplicationException($"Video configuration, id = {id} not exists");
				}

				// Serialization happens inside the try, so an error while translating or
				// serializing also comes back as "-1".
				return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, JsonConvert.SerializeObject(new { GetVideoConfiguration = new { VideoConfiguration = Models.VideoConfiguration.Translate(configuration) } }));
			}
			catch (Exception err)
			{
				return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
			}
		}
	}
}
