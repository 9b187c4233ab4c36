/*
 * Exposes voting agenda items over HTTP, with a read, a full replace and a JSON Patch update,
 * converting between the legacy VotingAgendaItem from ICoCoSService and the API model through
 * VotingTranslator. Both writes end by calling the read action, so the response shows the item as
 * stored after the update. Patching reads the item, applies the patch and then runs the full
 * update.
 */
using System.Net;
using System.Web.Http;

using Autofac;
using AutoMapper;
using SolnoRia.ClientFramework.Service;
using Microsoft.AspNetCore.JsonPatch;
using Microsoft.Web.Http;

using CoCon.Framework.Legacy;
using CoCon.Voting.Models;

using Swashbuckle.Swagger.Annotations;

using VotingAgendaItem = CoCon.Voting.Models.VotingAgendaItem;

namespace CoCon.Voting
{
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/voting/agendaitems")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    public class VotingAgendaItemsController : ApiController
    {
        private readonly ICoCoSService _coCoSService;
        private readonly VotingTranslator _translator;

        public VotingAgendaItemsController(ICoCoSService coCoSService, VotingTranslator translator)
        {
            _coCoSService = coCoSService;
            _translator = translator;
        }

        /// <summary>
        /// Get VotingAgendaItemDetails.
        /// </summary>
        [HttpGet]
        [Route("{id}")]
        public VotingAgendaItem GetVotingAgendaItemDetails(string id)
        {
            // The composite id is cut down to its numeric agenda item id, and int.Parse throws a
            // FormatException if that part is not a number. An item that is not a voting item
            // casts to null and is handed to the translator that way.
            return _translator.CreateVotingAgendaItem(id, _coCoSService.GetAgendaItemById(int.Parse(_translator.ExtractAgendaItemId(id))) as SolnoRia.ClientFramework.Service.VotingAgendaItem);
        }

        /// <summary>
        /// Change VotingAgendaItemDetails.
        /// </summary>
        [HttpPut]
        [Route("{id}")]
        public VotingAgendaItem ChangeVotingAgendaItemDetails(string id, VotingAgendaItemData data)
        {
            var votingAgendaItem = _coCoSService.GetAgendaItem(id) as SolnoRia.ClientFramework.Service.VotingAgendaItem;

            // The translator merges the request data into the legacy item, which is then written
            // back under its numeric Id.
            _coCoSService.UpdateAgendaItem(votingAgendaItem.Id, _translator.UpdateLegacyVotingAgendaItem(votingAgendaItem, data));

            return GetVotingAgendaItemDetails(id);
        }

        /// <summary>
        /// Patch VotingAgendaItemDetails.
        /// </summary>
        [HttpPatch]
        [Route("{id}")]
        public VotingAgendaItem PatchVotingAgendaItemDetails(string id, JsonPatchDocument<VotingAgendaItemData> patchData)
        {
            // Starting from the current values means any field the patch does not touch keeps its
            // value; the static Mapper must have a mapping to VotingAgendaItemData configured.
            var votingAgendaItemData = Mapper.Map<VotingAgendaItemData>(GetVotingAgendaItemDetails(id));

            patchData.ApplyTo(votingAgendaItemData);

            return ChangeVotingAgendaItemDetails(id, votingAgendaItemData);
        }
    }
}
