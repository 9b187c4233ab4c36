/*
 * Deletes the selector group chosen by GroupId from the stored configuration chosen by
 * ConfigurationId, then saves that configuration. The configuration is looked up by id rather than
 * taken from the current configuration. The reply is "0" on success and "-1" when the
 * configuration is missing or any step throws, always with HTTP 200.
 */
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
	class VideoApiDeleteVideoOutputGroupHandler : ILegacyApiHandler
	{
		private readonly VideoErsModule _module;

		public VideoApiDeleteVideoOutputGroupHandler(VideoErsModule videoErsModule)
		{
			_module = videoErsModule;
		}

		public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			try
			{
				var parsedRequest = LegacyApiRequest.ParseLegacyApi(request);

				var configurationId = int.Parse(parsedRequest.QueryNameValues["ConfigurationId"]);
				var groupId = int.Parse(parsedRequest.QueryNameValues["GroupId"]);

				var configuration = await _module.GetConfiguration(configurationId);

				if (configuration == null || configuration.id == -1)
				{
					throw new ApplicationException($"Video configuration, configurationId = {configurationId} not exists");
				}

				// SingleOrDefault gives null when no group has the id and throws when more than
				// one does; a throw ends in "-1".
				var grp = configuration.selectorGroups.SingleOrDefault(x => x.id == groupId);

				configuration.selectorGroups.Remove(grp);

				await _module.SaveConfiguration(configuration);

				return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "0");
			}
			catch (Exception err)
			{
				return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
			}
		}
	}
}
