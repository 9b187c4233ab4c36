/*
 * Versioned Web API controller that exposes the recording state over HTTP GET by passing the call
 * straight to the injected IRecordingService. The string it returns goes back to the caller
 * unchanged.
 */
using CoCon.Recording.Models;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using System.Net;
using Swashbuckle.Swagger.Annotations;
using Microsoft.Web.Http;

namespace CoCon.Recording
{
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/Recording")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    public class RecordingController : ApiController
    {
        private readonly IRecordingService _service;

        public RecordingController(IRecordingService service)
        {
            _service = service;
        }

        /// <summary>
        /// The empty route makes the prefix itself, such as api/v2.0/Recording, the address of this
        /// GET.
        /// </summary>
        [HttpGet, Route("")]
        public async Task<string> GetRecordingState()
        {
            return await _service.GetRecordingState();
        }
    }
}
