/*
 * Serves discussion and lecturer agenda-item details over HTTP, reading and writing through the
 * injected ICoCoSService. GET parses the numeric suffix of the route id and builds a response DTO.
 * PUT loads the stored item by the full id, overwrites its fields, saves it and returns a fresh
 * GET. PATCH maps the GET result into a data object, applies the JSON Patch and passes it to PUT,
 * so fields the patch leaves alone keep their stored values.
 */
using AutoMapper;
using CoCon.Framework.Events.Application;
using CoCon.Framework.Legacy;
using SolnoRia.ClientFramework.Service;
using MediatR;
using Microsoft.AspNetCore.JsonPatch;
using Microsoft.Web.Http;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Web.Http;
using Swashbuckle.Swagger.Annotations;

namespace CoCon.Meeting.Agenda
{
    /// <summary>
    /// Event naming a meeting, an item's sequence number and its new state.
    /// </summary>
    [DataContract]
    public class MeetingAgendaItemStateChanged : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }

        [DataMember]
        public string SequenceNumber { get; set; }

        [DataMember]
        public AgendaItemState State { get; set; }
    }

    /// <summary>
    /// Request body for PUT and PATCH; both fields overwrite the stored values, nulls included.
    /// </summary>
    public class AgendaItemData
    {
        public string Title { get; set; }
        public string Description { get; set; }
    }

    public class DiscussionAgendaItemData : AgendaItemData
    {
    }

    public class LecturerAgendaItemData : AgendaItemData
    {
        /// <summary>
        /// Delegate ids as decimal strings, parsed with int.Parse when they are resolved to users.
        /// </summary>
        public List<string> Lecturers { get; set; }
    }


    [ApiVersion("1.0")]
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/agendaitems")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    public class AgendaItemsController : ApiController
    {
        private readonly SolnoRia.ClientFramework.Service.ICoCoSService _coCoSService;

        public AgendaItemsController(SolnoRia.ClientFramework.Service.ICoCoSService coCoSService)
        {
            _coCoSService = coCoSService;
        }

        [HttpGet]
        [Route("discussion/{id}")]
        public DiscussionAgendaItem GetDiscussionAgendaItemDetails(string id)
        {
            // E.g. "m1_42" yields "42", so item 42 is fetched; a null or empty id becomes "" and
            // int.Parse throws FormatException.
            SolnoRia.ClientFramework.Service.AgendaItem legacyAgendaItem = _coCoSService.GetAgendaItemById(int.Parse(ExtractAgendaItemId(id)));

            return new DiscussionAgendaItem { Id = id, Title = legacyAgendaItem.Title, Description = legacyAgendaItem.Description };
        }

        [HttpPut]
        [Route("discussion/{id}")]
        public DiscussionAgendaItem ChangeDiscussionAgendaItemDetails(string id, DiscussionAgendaItemData data)
        {
            // Looked up by the full route id, not by the parsed suffix that the GET uses.
            SolnoRia.ClientFramework.Service.AgendaItem agendaItem = _coCoSService.GetAgendaItem(id);
            agendaItem.Title = data.Title;
            agendaItem.Description = data.Description;

            _coCoSService.UpdateAgendaItem(agendaItem.Id, agendaItem);

            // Re-reading makes the response show what the service stored.
            return GetDiscussionAgendaItemDetails(id);
        }

        [HttpPatch]
        [Route("discussion/{id}")]
        public DiscussionAgendaItem PatchDiscussionAgendaItemDetails(string id, JsonPatchDocument<DiscussionAgendaItemData> patchData)
        {
            // The patch is applied to a copy of the current state.
            DiscussionAgendaItemData data = Mapper.Map<DiscussionAgendaItemData>(GetDiscussionAgendaItemDetails(id));
            patchData.ApplyTo(data);
            return ChangeDiscussionAgendaItemDetails(id, data);
        }


        [HttpGet]
        [Route("lecturer/{id}")]
        public LecturerAgendaItem GetLecturerAgendaItemDetails(string id)
        {
            SolnoRia.ClientFramework.Service.AgendaItem legacyAgendaItem = _coCoSService.GetAgendaItemById(int.Parse(ExtractAgendaItemId(id)));

            // Lecturers is left unset; a lecturer PATCH fills them from the stored item.
            return new LecturerAgendaItem { Id = id, Title = legacyAgendaItem.Title, Description = legacyAgendaItem.Description };
        }

        [HttpPut]
        [Route("lecturer/{id}")]
        public LecturerAgendaItem ChangeLecturerAgendaItemDetails(string id, LecturerAgendaItemData data)
        {
            // The id must name a lecturer item; otherwise the as-cast yields null and setting
            // Title throws NullReferenceException.
            SolnoRia.ClientFramework.Service.LecturerAgendaItem agendaItem = _coCoSService.GetAgendaItem(id) as SolnoRia.ClientFramework.Service.LecturerAgendaItem;
            agendaItem.Title = data.Title;
            agendaItem.Description = data.Description;
            // Replaces the user list outright, so a null or empty Lecturers removes every
            // lecturer.
            agendaItem.Users = CreateUsersFromLecturers(data.Lecturers);

            _coCoSService.UpdateAgendaItem(agendaItem.Id, agendaItem);


            return GetLecturerAgendaItemDetails(id);
        }

        [HttpPatch]
        [Route("lecturer/{id}")]
        public LecturerAgendaItem PatchLecturerAgendaItemDetails(string id, JsonPatchDocument<LecturerAgendaItemData> patchData)
        {
            LecturerAgendaItemData data = Mapper.Map<LecturerAgendaItemData>(GetLecturerAgendaItemDetails(id));
            // Without the stored list the PUT would clear the lecturers; e.g. users 5 and 9 give
            // ["5","9"], and a patch appending "12" yields ["5","9","12"].
            SolnoRia.ClientFramework.Service.LecturerAgendaItem stored = _coCoSService.GetAgendaItem(id) as SolnoRia.ClientFramework.Service.LecturerAgendaItem;
            if (stored != null && stored.Users != null)
            {
                data.Lecturers = stored.Users.Select(u => u.Id.ToString()).ToList();
            }
            patchData.ApplyTo(data);
            return ChangeLecturerAgendaItemDetails(id, data);
        }

        /// <summary>
        /// Matches each string against all delegates, in order. Unmatched ids are dropped and a
        /// repeated id adds that user twice. A non-numeric entry throws FormatException once it is
        /// compared, and two delegates sharing one id make SingleOrDefault throw.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User> CreateUsersFromLecturers(List<string> dataLecturers)
        {
            System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User> delegates = _coCoSService.GetAllDelegates();
            System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User> users = new System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User>();

            if (dataLecturers != null)
            {
                foreach (string lecturer in dataLecturers)
                {
                    SolnoRia.ClientFramework.Service.User u = delegates.SingleOrDefault(d => d.Id == int.Parse(lecturer));
                    if (u != null)
                    {
                        users.Add(u);
                    }
                }
            }

            return users;
        }

        /// <summary>
        /// Takes the segment after the last underscore, or the whole id if it has none; e.g.
        /// "meeting_3_17" gives "17".
        /// </summary>
        private string ExtractAgendaItemId(string targetId)
        {
            if (string.IsNullOrEmpty(targetId))
            {
                return "";
            }
            else
            {
                return targetId.Split(new[] { '_' }).Last();
            }
        }
    }
}
