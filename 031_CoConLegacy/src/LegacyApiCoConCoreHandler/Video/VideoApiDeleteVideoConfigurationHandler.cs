/*
 * Removes the stored video configuration given by the Id query value, unless it is the one
 * currently in use. The reply body is "0" when the configuration is removed, "1" when it matches
 * the current one and is kept, and "-1" when it does not exist or any step throws. The HTTP status
 * is 200 in every case.
 */
using CoCon.Legacy.LegacyApiHandler;
using CoCon.Video;
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler.Video
{
	class VideoApiDeleteVideoConfigurationHandler : ILegacyApiHandler
	{
		private readonly VideoErsModule _module;

		public VideoApiDeleteVideoConfigurationHandler(VideoErsModule videoErsModule)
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

				// A null result or an id of -1 means there is no configuration to remove.
				if (configuration == null || configuration.id == -1)
				{
					throw new ApplicationException($"Video configuration, id = {id} not exists");
				}



				var currentConfig = await _module.GetCurrentConfiguration();
				// The current configuration is recognised by name, not by id, so any stored
				// configuration with the same name as the current one is refused.
				if (currentConfig.name == configuration.name)
				{
					return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "1");
				}

				await _module.RemoveConfiguration(id);

				return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "0");
			}
			catch (Exception err)
			{
				return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
			}
		}
	}
}
