/*
 * Serves the legacy SetVideoStreamInputGroup call. It moves one stream of the current
 * configuration to another input group or, when given -1, out of its group. The change is made by
 * switching input node states on the module, not by writing a configuration, and the configuration
 * is read again for the reply. Any failure gives status 200 with the body -1.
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

	public class VideoApiSetVideoStreamInputGroupHandler : ILegacyApiHandler
	{
		private readonly VideoErsModule _module;

		public VideoApiSetVideoStreamInputGroupHandler(VideoErsModule videoErsModule)
		{
			this._module = videoErsModule;
		}

		public async Task<LegacyApiResponse> HandleHttpRequest(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			try
			{
				var parsedRequest = LegacyApiRequest.ParseLegacyApi(request);
				var configuration = await this._module.GetCurrentConfiguration();
				var stream = configuration.videoStreams.Single(x => x.id == int.Parse(parsedRequest.QueryNameValues["VideoStreamId"]));
				var inputGroupId = int.Parse(parsedRequest.QueryNameValues["VInputGroupId"]);

				// Asking for the group the stream already has fails. This also covers a stream at
				// -1 that is asked to go to -1 again.
				if (stream.inputGroup == inputGroupId)
				{
					throw new ApplicationException(string.Format("Stream {0} is already assigned to input group {1}", stream.id, inputGroupId));
				}

				// A target of -1 means no group, so only the old node is switched off.
				if (inputGroupId == -1)
				{
					this._module.SetInputNodeState(new VideoInputNodeState { group = stream.inputGroup, stream = stream.id, state = false });
				}
				else
				{
					// Any target other than -1 must be the id of an input group in the current
					// configuration.
					if (!configuration.inputGroups.Select(x => x.id).Contains(inputGroupId))
					{
						throw new ApplicationException("Input group not exists");
					}

					if (stream.inputGroup == -1)
					{
						this._module.SetInputNodeState(new VideoInputNodeState { group = inputGroupId, stream = stream.id, state = true });
					}
					else
					{
						// For example, moving stream 4 from group 2 to group 6 switches node (2,4)
						// off first and then switches (6,4) on.
						this._module.SetInputNodeState(new VideoInputNodeState { group = stream.inputGroup, stream = stream.id, state = false });
						this._module.SetInputNodeState(new VideoInputNodeState { group = inputGroupId, stream = stream.id, state = true });
					}
				}

				// The configuration is read again so the reply shows the state after the node
				// switches.
				var updatedConfiguration = await _module.GetCurrentConfiguration();

				return await LegacyApiResponse.GenerateResponseWithStreamContent(
					HttpStatusCode.OK,
					JsonConvert.SerializeObject(
						new { SetVideoStreamInputGroup = new { data = Models.VideoConfiguration.Translate(updatedConfiguration) } }));
			}
			catch (Exception)
			{
				return await LegacyApiResponse.GenerateResponseWithStreamContent(HttpStatusCode.OK, "-1");
			}
		}
	}
}
