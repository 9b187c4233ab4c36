/*
 * Exposes versioned HTTP endpoints for listing, reading, creating, replacing, patching, deleting
 * and activating interpretation configurations, each delegating to the injected interpretation
 * service. Identifiers arrive as route text and are parsed to integers before the service sees
 * them, and incoming bodies are converted to the configuration type first.
 */
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System.Web.Http;
using Microsoft.AspNetCore.JsonPatch;
using Microsoft.Web.Http;
using CoCon.Framework.Extensions;
using CoCon.Interpretation.Models;
using Swashbuckle.Swagger.Annotations;

namespace CoCon.Interpretation
{
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/interpretationconfigurations/{room}")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    public class InterpretationConfigurationsController : ApiController
    {
        private readonly IInterpretationService _service;

        public InterpretationConfigurationsController(IInterpretationService service)
        {
            _service = service;
        }

        [HttpGet]
        [Route("")]
        public async Task <ICollection<InterpretationConfigurationDescription>> GetInterpretationConfigurations()
        {
            return await _service.GetInterpretationConfigurations();
        }

        [HttpGet]
        [Route("{id}")]
        public async Task<InterpretationConfiguration> GetInterpretationConfiguration(string id)
        {
            // int.Parse throws on non-numeric or out-of-range text, so an id such as "abc" fails
            // before the service is called.
            return await _service.GetInterpretationConfiguration(int.Parse(id));
        }

        [HttpPost]
        [Route("")]
        public async Task<InterpretationConfiguration> CreateInterpretationConfiguration(InterpretationConfigurationData data)
        {
            // The posted data model is converted into a configuration, the type the service takes.
            return await _service.CreateInterpretationConfiguration(data.Translate<InterpretationConfiguration>());
        }

        [HttpPut]
        [Route("{id}")]
        public async Task<InterpretationConfiguration> UpdateInterpretationConfiguration(string id, InterpretationConfigurationData data)
        {
            var config = data.Translate<InterpretationConfiguration>();
            // The id from the route overrides any id in the body, so a PUT to .../7 always updates
            // configuration 7.
            config.Id = int.Parse(id);

            return await _service.UpdateInterpretationConfiguration(config);
        }

        [HttpPatch]
        [Route("{id}")]
        public async Task<InterpretationConfiguration> PatchAudioRoutingConfiguration(string id, JsonPatchDocument<InterpretationConfiguration> patchData)
        {
            // Patching is read, modify, write: the current configuration is loaded, the JSON Patch
            // operations are applied to it in memory, and the result is saved through the same
            // update call that PUT uses.
            var config = await _service.GetInterpretationConfiguration(int.Parse(id));

            patchData.ApplyTo(config);

            return await _service.UpdateInterpretationConfiguration(config);
        }

        [HttpDelete]
        [Route("{id}")]
        public async Task DeleteInterpretationConfiguration(string id)
        {
            await _service.DeleteInterpretationConfiguration(int.Parse(id));
        }

        [HttpPost]
        [Route("{id}/activate")]
        public async Task ChangeActiveConfiguration(string id)
        {
            await _service.ChangeActiveConfiguration(int.Parse(id));
        }
    }
}
