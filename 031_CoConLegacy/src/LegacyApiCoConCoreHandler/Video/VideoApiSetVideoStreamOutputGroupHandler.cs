/*
 * Serves the legacy SetVideoStreamOutputGroup call. It replaces a stream's output groups with the
 * comma-separated VOutputGroupIds and takes each of those groups away from any other stream that
 * held it. The edited configuration is stored as current and returned translated, and any failure
 * gives status 200 with the body -1.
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

	public class VideoApiSetVideoStreamOutputGroupHandler : ILegacyApiHandler
	{
		private readonly VideoErsModule _module;

		public VideoApiSetVideoStreamOutputGroupHandler(VideoErsModule videoErsModule)
		{
			this._module = videoErsModule;
		}

		public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			try
			{
				var parsedRequest = LegacyApiRequest.ParseLegacyApi(request);
				var configuration = await this._module.GetCurrentConfiguration();
				// Empty entries are dropped: "1,,3" gives [1,3], and an empty value gives an empty
				// list that clears the stream's groups.
				var newOutputGroups = parsedRequest.QueryNameValues["VOutputGroupIds"].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x)).ToArray();

				// Any id that is not among the configuration's output groups rejects the whole
				// request before anything changes.
				if (newOutputGroups.Except(configuration.selectorGroups.Select(x => x.id)).ToArray().Length != 0)
				{
					throw new ApplicationException("Invalid VOutputGroupIds");
				}

				var targetStream = configuration.videoStreams.Single(x => x.id == int.Parse(parsedRequest.QueryNameValues["VideoStreamId"]));

				foreach (var selectorGroupId in newOutputGroups)
				{
					// SingleOrDefault throws if two other streams already share this group, and
					// the caller then gets -1.
					var oldSelectorGroupOwnerStream = configuration.videoStreams.SingleOrDefault(x => x.selectorGroups.Contains(selectorGroupId) && x.id != targetStream.id);

					if (oldSelectorGroupOwnerStream != null)
					{
						oldSelectorGroupOwnerStream.selectorGroups = oldSelectorGroupOwnerStream.selectorGroups.Except(new[] { selectorGroupId }).ToArray();
					}
				}

				// The list is assigned as parsed, so "2,2" stays [2,2].
				targetStream.selectorGroups = newOutputGroups;

				var updatedConfiguration = await _module.SetCurrentConfiguration(configuration);

				return await LegacyApiResponse.GenerateResponseWithStreamContent(
					HttpStatusCode.OK,
					JsonConvert.SerializeObject(
						new { SetVideoStreamOutputGroup = new { data = Models.VideoConfiguration.Translate(updatedConfiguration) } }));
			}
			catch (Exception)
			{
				return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
			}
		}
	}
}
