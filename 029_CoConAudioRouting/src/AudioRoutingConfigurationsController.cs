/*
 * Serves HTTP endpoints under a per-room route to list, read, activate, create, replace, patch and
 * delete audio routing configurations, each passed on to the injected IAudioRoutingService.
 * Configuration ids arrive as route strings and go through int.Parse, so a non-numeric id throws
 * FormatException before the service is called. The create actions reuse this controller's own
 * read and update actions, so callers get back the full configuration rather than only the new id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;
using CoCon.AudioRouting.Models;
using CoCon.Framework.Extensions;
using Microsoft.AspNetCore.JsonPatch;
using Microsoft.Web.Http;
using Swashbuckle.Swagger.Annotations;

namespace CoCon.AudioRouting
{
    [ApiVersion( "2.0" )]
    [RoutePrefix( "api/v{version:apiVersion}/audioroutingconfigurations/{room}" )]
    [SwaggerResponse( System.Net.HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request" )]
    public class AudioRoutingConfigurationsController : ApiController
    {
        private readonly IAudioRoutingService _service;

        public AudioRoutingConfigurationsController( IAudioRoutingService service )
        {
            _service = service;
        }

        #region Control

        [HttpGet]
        [Route( "" )]
        public async Task<ICollection<AudioRoutingDescription>> GetAudioRoutingConfigurations()
        {
            return await _service.GetAudioRoutingConfigurations();
        }

        [HttpGet]
        [Route( "{id}" )]
        public async Task<AudioRoutingConfiguration> GetAudioRoutingConfiguration( string id )
        {
            return await _service.GetAudioRoutingConfiguration( int.Parse( id ) );
        }

        #endregion

        #region Control
        [HttpPost]
        [Route( "{id}/activate" )]
        public async Task ChangeActiveConfiguration( string id )
        {
            await _service.ChangeActiveConfiguration( int.Parse( id ) );
        }

        [HttpPost]
        [Route( "empty/{name}" )]
        public async Task<AudioRoutingConfiguration> CreateEmptyAudioRoutingConfiguration( string name )
        {
            var descriptor = await _service.CreateAudioRoutingConfiguration( name );
            // Creation yields only a descriptor, so its id is turned back into a string and read
            // again; the caller receives the full configuration at the cost of a second service
            // call.
            return await GetAudioRoutingConfiguration( descriptor.Id.ToString() );
        }

        [HttpPost]
        [Route( "" )]
        public async Task<AudioRoutingConfiguration> CreateAudioRoutingConfiguration( AudioRoutingConfigurationData data )
        {
            var descriptor = await _service.CreateAudioRoutingConfiguration( data.Name );
            // Two steps: creating by name supplies a fresh id, then the whole body is written onto
            // that id through the PUT action. If the update throws, the configuration made by the
            // first call stays in place.
            return await UpdateAudioRoutingConfiguration( descriptor.Id.ToString(), data );
        }

        [HttpPut]
        [Route( "{id}" )]
        public async Task<AudioRoutingConfiguration> UpdateAudioRoutingConfiguration( string id, AudioRoutingConfigurationData data )
        {
            // The id from the route is set after translation, so it wins over any id the body
            // maps. For example, PUT to id 3 always updates configuration 3.
            var config = data.Translate<AudioRoutingConfiguration>();
            config.Id = int.Parse( id );
            return await _service.UpdateAudioRoutingConfiguration( config );
        }

        [HttpPatch]
        [Route( "{id}" )]
        public async Task<AudioRoutingConfiguration> PatchAudioRoutingConfiguration( string id, JsonPatchDocument<AudioRoutingConfiguration> patchData )
        {
            // Read-modify-write: the stored configuration is fetched, the patch operations are
            // applied to it in memory, and the whole object is sent back. Patch paths therefore
            // address AudioRoutingConfiguration properties, not the data model used by PUT.
            var config = await _service.GetAudioRoutingConfiguration( int.Parse( id ) );
            patchData.ApplyTo( config );

            return await _service.UpdateAudioRoutingConfiguration( config );
        }

        [HttpDelete]
        [Route( "{id}" )]
        public async Task DeleteAudioRoutingConfiguration( string id )
        {
            await _service.DeleteAudioRoutingConfiguration( int.Parse( id ) );
        }

        #endregion
    }
}
