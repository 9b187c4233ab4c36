/*
 * Serves the legacy SaveActiveVideoConfiguration call. It takes the current configuration, gives
 * it the id of the stored configuration with the same name, and saves it, so that stored entry is
 * overwritten. The reply translates the local configuration and does not read it again.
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

	public class VideoApiSaveActiveVideoConfigurationHandler : ILegacyApiHandler
	{
		private readonly VideoErsModule _module;

		public VideoApiSaveActiveVideoConfigurationHandler(VideoErsModule videoErsModule)
		{
			this._module = videoErsModule;
		}

		public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			try
			{
				var configurations = await this._module.GetAllConfigurations();
				var configuration = await this._module.GetCurrentConfiguration();


				// Single needs exactly one stored configuration with this name. No match or a
				// repeated name throws, and the caller gets -1.
				configuration.id = configurations.Single(x => x.Name == configuration.name).Id;
				await this._module.SaveConfiguration(configuration);

				return await LegacyApiResponse.GenerateResponseWithStreamContent(
					HttpStatusCode.OK,
					JsonConvert.SerializeObject(
						new { SaveActiveVideoConfiguration = new { data = Models.VideoConfiguration.Translate(configuration) } }));
			}
			catch (Exception)
			{
				return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
			}
		}
	}
}
