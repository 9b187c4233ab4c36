/*
 * Adds PATCH for one room's video configuration as read-modify-write. The stored configuration is
 * fetched and converted to VideoConfigurationData, patched, then written back whole through
 * UpdateVideoConfiguration.
 */
using System.Web.Http;
using CoCon.Video.Models;
using Microsoft.AspNetCore.JsonPatch;
using Microsoft.Web.Http;
using Swashbuckle.Swagger.Annotations;
using CoCon.Framework.Extensions;

namespace CoCon.Video
{
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/videoconfigurations/{room}")]
	[SwaggerResponse(System.Net.HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    public partial class VideoConfigurationsController: ApiController
	{
		[HttpPatch]
		[Route("{id}")]
		public void PatchVideoConfiguration(string room, string id, JsonPatchDocument<VideoConfigurationData> patchData)
		{
			VideoConfigurationData data = GetVideoConfiguration(room, id).Translate<VideoConfigurationData>();
			// ApplyTo changes data in place. Patch paths refer to VideoConfigurationData members,
			// which have no Id, so the id cannot be patched.
			patchData.ApplyTo(data);

			UpdateVideoConfiguration(room, id, data);
		}
	}
}
