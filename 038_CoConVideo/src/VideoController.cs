/*
 * Declares a version 2.0 API controller routed under video/{room}. It defines no actions of its
 * own.
 */
using System.Web.Http;
using CoCon.Video.Models;
using Microsoft.Web.Http;
using Swashbuckle.Swagger.Annotations;

namespace CoCon.Video
{
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/video/{room}")]
	[SwaggerResponse(System.Net.HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    public class VideoController: ApiController
	{
	}
}
