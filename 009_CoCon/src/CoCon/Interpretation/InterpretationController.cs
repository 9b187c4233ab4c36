/*
 * Exposes versioned HTTP endpoints for interpretation languages, desk states, channel quality and
 * listeners, booth messages and the floor name, each passing straight through to the injected
 * interpretation service.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using Microsoft.Web.Http;
using CoCon.Interpretation.Models;

namespace CoCon.Interpretation
{
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/interpretation/{room}")]
    public class InterpretationController : ApiController
    {
        private readonly IInterpretationService _service;

        public InterpretationController(IInterpretationService service)
        {
            _service = service;
        }
        
        [HttpGet]
        [Route("languages")]
        public async Task<ICollection<Language>> GetLanguages()
        {
            return await _service.GetLanguages();
        }

        [HttpPut]
        [Route("languages")]
        public async Task SaveLanguages(IEnumerable<Language> languages)
        {
            // The whole language collection is sent in one call, and the client gets no result
            // back from the save.
            await _service.SaveLanguages(languages);
        }

        [HttpGet]
        [Route("activeconfiguration")]
        public async Task<string> GetActiveConfiguration()
        {
            // Only the Id of the active configuration is sent back, rendered as text, rather than
            // the whole configuration.
            return (await _service.GetActiveConfiguration()).Id.ToString();
        }

        [HttpGet]
        [Route("desks")]
        public async Task<ICollection<DeskState>> GetDeskStates()
        {
            return await _service.GetDeskStates();
        }

        [HttpGet]
        [Route("channels/qualities")]
        public async Task<ICollection<ChannelQuality>> GetChannelQualities()
        {
            return await _service.GetChannelQualities();
        }

        [HttpGet]
        [Route("channels/listeners")]
        public async Task<ICollection<ChannelListeners>> GetChannelListeners()
        {
            return await _service.GetChannelListeners();
        }

        [HttpPost]
        [Route("messages")]
        public async Task SendMessage(SendMessageModel model)
        {
            // The request model is unpacked into message text, beep flag and target booths, the
            // three arguments the service expects.
            await _service.SendMessage(model.Message, model.Beep, model.Booths);
        }

        [HttpGet]
        [Route("floor/name")]
        public async Task<string> GetFloorName()
        {
            return await _service.GetFloorName();
        }

        [HttpPut]
        [Route("floor/name")]
        public async Task<string> SetFloorName(string name)
        {
            // Returns the name the service reports after setting it, so the caller can compare it
            // with what it sent.
            return await _service.SetFloorName(name);
        }
    }
}
