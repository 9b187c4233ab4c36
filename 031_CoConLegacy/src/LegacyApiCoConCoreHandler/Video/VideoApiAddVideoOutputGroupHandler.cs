/*
 * Adds a new, empty output group (a selector group) to the stored video configuration chosen by
 * the ConfigurationId query value, and names it with GroupName. The handler parses the request,
 * loads the configuration through the module, works out the next group id, appends the group and
 * saves the configuration back. The reply body is "0" on success and "-1" when any step throws.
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
	class VideoApiAddVideoOutputGroupHandler : ILegacyApiHandler
	{
		/// <summary>
		/// Every configuration read and save in this handler goes through this module.
		/// </summary>
		private readonly VideoErsModule _module;

		public VideoApiAddVideoOutputGroupHandler(VideoErsModule videoErsModule)
		{
			_module = videoErsModule;
		}

		public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			try
			{
				LegacyApiRequest parsedRequest = LegacyApiRequest.ParseLegacyApi(request);

				// If the value is absent or not a number, an exception results and the catch
				// returns "-1".
				int configurationId = int.Parse(parsedRequest.QueryNameValues["ConfigurationId"]);
				string outputGroupName = parsedRequest.QueryNameValues["GroupName"];

				var configuration = await _module.GetConfiguration(configurationId);

				// An id of -1 counts as "does not exist", the same as null.
				if (configuration == null || configuration.id == -1)
				{
					throw new ApplicationException($"Video configuration, configurationId = {configurationId} not exists");
				}

				// Sorting by id makes Last() the group with the highest id, so the new id is one
				// above the maximum. For example, ids 1, 4, 2 sort to 1, 2, 4, and the new group
				// gets 5.
				var groups = configuration.selectorGroups.OrderBy(x => x.id).ToList();
				CoCon.Video.Data.VideoSelectorGroup newGroup;
				// With no groups Last() would throw, so the first group starts at id 1.
				if (groups.Count == 0)
				{
					newGroup = new CoCon.Video.Data.VideoSelectorGroup() { id = 1, selectors = new int[] { }, name = outputGroupName };
				}
				else
				{
					newGroup = new CoCon.Video.Data.VideoSelectorGroup() { id = groups.Last().id + 1, selectors = new int[] { }, name = outputGroupName };
				}

				configuration.selectorGroups.Add(newGroup);
				await _module.SaveConfiguration(configuration);
				await _module.GetConfiguration(configurationId);

				return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "0");
			}
			catch (Exception err)
			{
				// The status stays 200 even on failure, so callers can tell success from failure
				// only by the body.
				return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
			}
		}
	}
}
