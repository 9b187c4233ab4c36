/*
 * Serves per-room HTTP endpoints for live audio routing: the language channel limit, the active
 * configuration, input and output listings, routing node states, aux entry levels and auto gain
 * reduction. Most actions pass their arguments straight to IAudioRoutingService. Only the channel
 * limit setter and the save action check anything before calling it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Web.Http;
using CoCon.AudioRouting.Models;
using Microsoft.Web.Http;
using Swashbuckle.Swagger.Annotations;

namespace CoCon.AudioRouting
{
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/audiorouting/{room}")]
    [SwaggerResponse(System.Net.HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    [SwaggerResponse(System.Net.HttpStatusCode.MethodNotAllowed, Description = "Invalid license")]
    public class AudioRoutingController : ApiController
    {
        private readonly IAudioRoutingService _service;

        public AudioRoutingController( IAudioRoutingService service )
        {
            _service = service;
        }

        #region Setup

        [HttpGet]
        [Route( "maxlanguagechannels" )]
        public async Task<int> GetMaximumNumberOfLanguageChannels()
        {
            return await _service.GetMaximumNumberOfLanguageChannels();
        }

        [HttpPut]
        [Route( "maxlanguagechannels" )]
        public async Task SetMaximumNumberOfLanguageChannels( int max )
        {
            // The accepted range is 1 to 64 inclusive. A value of 0 or 65 throws
            // ArgumentOutOfRangeException naming "max", and the service is never reached.
            if ( max < 1 || max > 64 )
                throw new ArgumentOutOfRangeException( "max" );

            await _service.SetMaximumNumberOfLanguageChannels( max );
        }
        #endregion

        #region Control

        [HttpGet]
        [Route( "activeconfiguration" )]
        public async Task<string> GetActiveConfiguration()
        {
            // Only the active configuration's id is returned, as a string. Clients fetch the full
            // configuration through the configurations controller.
            return (await _service.GetActiveConfiguration()).Id.ToString();
        }

        [HttpPut]
        [Route( "activeconfiguration" )]
        public async Task SaveActiveConfiguration()
        {
            // Saving writes the current live state back under the active configuration's own name
            // and description. Predefined configurations are refused with ApplicationException, so
            // only user configurations can be overwritten this way.
            var activeConfiguration = await _service.GetActiveConfiguration();
            if ( activeConfiguration.IsPredefined )
                throw new ApplicationException( "Can not overwrite predefined configurations" );

            await _service.SaveActiveConfiguration( activeConfiguration.Name, activeConfiguration.Description );
        }

        [HttpGet]
        [Route( "inputs" )]
        public async Task<ICollection<AudioInput>> GetAvailableAudioInputs()
        {
            return await _service.GetAvailableAudioInputs();
        }

        [HttpGet]
        [Route( "outputs" )]
        public async Task<ICollection<AudioOutput>> GetAvailableAudioOutputs()
        {
            return await _service.GetAvailableAudioOutputs();
        }

        [HttpPut]
        [Route( "nodes/{group}/{channel}" )]
        public async Task SetAudioRoutingInputNodeState( string group, string channel, ChangeNodeStateModel model )
        {
            // The route's group becomes the node's AudioInputGroupName, while the channel is
            // passed beside the node. The body supplies state, lock flag and mix value, and any
            // other node properties keep their defaults.
            await _service.SetAudioRoutingInputNodeState( channel, new AudioRoutingNode
            {
                AudioInputGroupName = group,
                State = model.State,
                IsLocked = model.IsLocked,
                MixValue =  model.MixValue,
            } );
        }

        [HttpGet]
        [Route( "aux/in/{auxInputNumber}" )]
        public async Task<int> GetAudioInputEntryLevel( int auxInputNumber )
        {
            // Input and output levels are addressed by aux number. Neither numbers nor levels are
            // range-checked here; that is left to the service.
            return await _service.GetAudioInputEntryLevel( auxInputNumber );
        }

        [HttpPut]
        [Route( "aux/in/{auxInputNumber}/{level}" )]
        public async Task SetAudioInputEntryLevel( int auxInputNumber, int level )
        {
            await _service.SetAudioInputEntryLevel( auxInputNumber, level );
        }

        [HttpGet]
        [Route( "aux/out/{auxOutputNumber}" )]
        public async Task<int> GetAudioOutputEntryLevel( int auxOutputNumber )
        {
            return await _service.GetAudioOutputEntryLevel( auxOutputNumber );
        }

        [HttpPut]
        [Route( "aux/out/{auxOutputNumber}/{level}" )]
        public async Task SetAudioOutputEntryLevel( int auxOutputNumber, int level )
        {
            await _service.SetAudioOutputEntryLevel( auxOutputNumber, level );
        }

        [HttpGet]
        [Route( "autogainreduction" )]
        public async Task<AutoGainReduction> GetAutoGainReduction()
        {
            return await _service.GetAutoGainReduction();
        }

        [HttpPut]
        [Route( "autogainreduction" )]
        public async Task SetAutoGainReduction( AutoGainReduction value )
        {
            // The value is passed through unchanged, and the read above returns the same
            // AutoGainReduction type.
            await _service.SetAutoGainReduction( value );
        }
        #endregion
    }
}
