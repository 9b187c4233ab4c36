/*
 * Serves the list of signage component definitions over HTTP from a LiteDB collection. Each GET
 * reads every stored component. If the collection is empty, it builds 25 components through the
 * factory, bulk-inserts them and returns that list. The first call therefore seeds the store, and
 * later calls read it back. The controller keeps no state beyond its two injected collaborators.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using CoCon.Framework.Json;
using CoCon.Signage.Components;
using CoCon.Signage.Models;
using LiteDB;
using Microsoft.Web.Http;
using Swashbuckle.Swagger.Annotations;
using Resources = CoCon.Signage.Properties.Resources;

namespace CoCon.Signage
{
    /// <summary>
    /// Represents a HTTP API for the management of components in the CoCon Signage extension module.
    /// </summary>
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/signage/components")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    [SwaggerResponse(HttpStatusCode.MethodNotAllowed, Description = "Invalid license")]
    public class SignageComponentsController : ApiController
    {
        /// <summary>
        /// Stores the component definitions; it is read on every GET and written only when seeding.
        /// </summary>
        private readonly ILiteCollection<SignageComponent> _signageComponentRepository;
        /// <summary>
        /// Builds each seeded component from its type and an icon resource.
        /// </summary>
        private readonly SignageComponentFactory _signageComponentFactory;

        public SignageComponentsController(
            ILiteCollection<SignageComponent> signageComponentRepository,
            SignageComponentFactory signageComponentFactory)
        {
            _signageComponentRepository = signageComponentRepository;
            _signageComponentFactory = signageComponentFactory;
        }

        /// <summary>
        /// Returns a list of available signage components.
        /// </summary>
        [Route("")]
        [HttpGet]
        public List<SignageComponent> GetAvailableComponents()
        {
            // FindAll has no filter, so every stored component is returned, in the order the
            // collection yields them.
            var components = _signageComponentRepository.FindAll().ToList();

            // Seeding happens only when nothing is stored. If even one component exists, nothing
            // is added and the stored set is returned as it is.
            if (!components.Any())
            {
                // The seeded list replaces the empty result, so the first caller gets all 25
                // components instead of an empty list.
                components = InitializeSignageComponents();
            }

            return components;
        }

        /// <summary>
        /// Initializes the signage components.
        /// </summary>
        private List<SignageComponent> InitializeSignageComponents()
        {
            // This list sets the order in which components are stored and returned on first use.
            // Every entry gets the same icon; its name is the one its constructor sets.
            var components = new List<SignageComponent>
            {
                _signageComponentFactory.CreateComponent<ImageComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<FreeTextComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<ClockComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<MeetingTitleComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<SpeakerListComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<VotingResultBarchartComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<VotingResultPiechartComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<AgendaListComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<CurrentAgendaComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<ReplyListComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<RequestListComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<GroupListComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<DateComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<ScrollTextComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<DocumentViewComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<LanguageOverviewComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<SynopticForDiscussionComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<SynopticForVotingComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<VotingResultListComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<VotingEntitleListComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<VotingResultOutcomeComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<MeetingDelegateListComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<CurrentSpeakerComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<VotingTimerComponent>(Resources.Unknown),
                _signageComponentFactory.CreateComponent<VotingInidividualResultListComponent>(Resources.Unknown)
            };

            // Every element passes through Cast<SignageComponent>() before it is stored, and all
            // of them go in one bulk insert.
            _signageComponentRepository.InsertBulk(components.Select(c => c.Cast<SignageComponent>()));

            // The factory-built list is returned directly rather than re-read, so the first
            // response keeps the initializer's order.
            return components;
        }
    }
}
