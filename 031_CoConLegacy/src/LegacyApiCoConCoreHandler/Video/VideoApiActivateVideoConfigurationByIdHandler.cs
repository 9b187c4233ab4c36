/*
 * Serves the legacy ActivateVideoConfigurationById call. It reads PresetId from the query, loads
 * that configuration from the video module, makes it current and answers with the translated
 * result as JSON. Any failure, from parsing to the module calls, is answered with status 200 and
 * the body -1.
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

	internal class VideoApiActivateVideoConfigurationByIdHandler : ILegacyApiHandler
	{
		private readonly VideoErsModule _module;

		public VideoApiActivateVideoConfigurationByIdHandler(VideoErsModule videoErsModule)
		{
			this._module = videoErsModule;
		}

		public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			try
			{
				var parsedRequest = LegacyApiRequest.ParseLegacyApi(request);
				// A non-numeric PresetId makes int.Parse throw, which ends in the -1 reply.
				var id = int.Parse(parsedRequest.QueryNameValues["PresetId"]);
				var configuration = await this._module.GetConfiguration(id);

				// A loaded configuration with id -1 is handled the same way as no configuration.
				if (configuration == null || configuration.id == -1)
				{
					throw new ApplicationException(string.Format("Video configuration, id = {0} not exists", id));
				}

				var updatedConfiguration = await _module.SetCurrentConfiguration(configuration);

				// The reply uses the configuration the module returns and has the form
				// {"ActivateVideoConfigurationById":{"data":{...}}}.
				return await LegacyApiResponse.GenerateResponseWithStreamContent(
					HttpStatusCode.OK,
					JsonConvert.SerializeObject(
						new { ActivateVideoConfigurationById = new { data = Models.VideoConfiguration.Translate(updatedConfiguration) } }));
			}
			catch (Exception)
			{
				return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
			}
		}
	}
}
