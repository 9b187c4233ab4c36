/*
 * Serves over HTTP the last application event of one kind, as held by the shared
 * NotificationEvents store; the controller only reads that store.
 */
using System.Web.Http;
using Microsoft.Web.Http;

namespace CoCon.Notification
{
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/notification")]
    public class NotificationController : ApiController
    {
        private readonly NotificationEvents _events;

        public NotificationController(NotificationEvents events)
        {
            _events = events;
        }

        /// <summary>
        /// The last event of the kind, e.g. events/meeting/meetingstatechanged; 404 while none has
        /// occurred.
        /// </summary>
        [HttpGet]
        [Route("events/{area}/{name}")]
        public IHttpActionResult GetEvent(string area, string name)
        {
            // Area and name match in any case, since the store lower-cases both the kept keys and
            // this lookup.
            var applicationEvent = _events.Get(area, name);
            if (applicationEvent == null)
                return NotFound();

            return Ok(applicationEvent);
        }
    }
}
