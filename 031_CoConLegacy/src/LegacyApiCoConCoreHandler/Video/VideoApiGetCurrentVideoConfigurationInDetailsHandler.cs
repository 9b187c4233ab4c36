/*
 * Serves the legacy GetCurrentVideoConfigurationInDetails call. It reads the current configuration
 * from the video module and returns it in the legacy shape, wrapped under a data key.
 */
namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video
{
	using System;
	using System.Net;
	using System.Net.Http;
	using System.Threading;
	using System.Threading.Tasks;
	using CoCon.Legacy.LegacyApiCoConCoreHandler.Video.Models;
	using CoCon.Legacy.LegacyApiHandler;
	using Newtonsoft.Json;
	using CoCon.Video;

	public class VideoApiGetCurrentVideoConfigurationInDetailsHandler : ILegacyApiHandler
	{
		private readonly VideoErsModule _module;

		public VideoApiGetCurrentVideoConfigurationInDetailsHandler(VideoErsModule videoErsModule)
		{
			this._module = videoErsModule;
		}

		public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			try
			{
				var configuration = await this._module.GetCurrentConfiguration();

				return await LegacyApiResponse.GenerateResponseWithStreamContent(
					HttpStatusCode.OK,
					JsonConvert.SerializeObject(
						new { GetCurrentVideoConfigurationInDetails = new { data = Models.VideoConfiguration.Translate(configuration) } }));
			}
			catch (Exception)
			{
				// Any exception, including a null configuration failing in Translate, yields
				// status 200 with the body -1 and not an error status.
				return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
			}
		}
	}
}
