/*
 * Serves delegate groups under api/v{version}/groups. Reading, creating and changing groups go
 * through GroupManagementService, with Translate mapping between the V1 and domain models.
 * Membership changes and group removal call the CoCoS service directly, using the route id parsed
 * as an integer. The membership actions answer with 204 No Content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using CoCon.Delegates.V1.Models;
using CoCon.Framework.Extensions;
using Microsoft.Web.Http;
using Swashbuckle.Swagger.Annotations;

namespace CoCon.Delegates.V1.Controllers
{
    [ApiVersion("1.0")]
    [RoutePrefix("api/v{version:apiVersion}/groups")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    public class GroupsController : ApiController
    {
        private readonly GroupManagementService _service;
        private readonly SolnoRia.ClientFramework.Service.ICoCoSService _coCoSService;

        public GroupsController(GroupManagementService service, SolnoRia.ClientFramework.Service.ICoCoSService coCoSService)
        {
            _service = service;
            _coCoSService = coCoSService;
        }

        [HttpGet]
        [Route("")]
        public List<GroupInfo> GetDelegateGroups()
        {
            return _service.GetDelegateGroups().Select(g => g.Translate<GroupInfo>()).ToList();
        }

        [HttpGet]
        [Route("{id}")]
        public GroupDetails GetDelegateGroupDetails(string id)
        {
            return _service.GetDelegateGroupDetails(id).Translate<GroupDetails>();
        }

        [HttpPost]
        [Route("")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(GroupDetails), Description = "Details of created group")]
        public GroupDetails CreateDelegateGroup(GroupData data)
        {
            return _service.CreateDelegateGroup(data.Translate<CoCon.Delegates.Models.GroupData>()).Translate<GroupDetails>();
        }

        [HttpPut]
        [Route("{id}")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(GroupDetails), Description = "Details of changed group")]
        public GroupDetails ChangeDelegateGroupDetails(string id, GroupData data)
        {
            return _service.ChangeDelegateGroupDetails(id, data.Translate<CoCon.Delegates.Models.GroupData>()).Translate<GroupDetails>();
        }

        [HttpPost]
        [Route("{id}/delegates")]
        [SwaggerResponse(HttpStatusCode.NoContent, Description = "Delegates are correctly assigned to group")]
        public IHttpActionResult AssignDelegatesToGroup(string id, EditGroupDelegatesModel model)
        {
            // Fetches every delegate and keeps those whose numeric Id, written as text, appears in
            // model.Delegates. Request ids that match no delegate are dropped, and repeated ids
            // collapse, because each delegate is visited once. Example: with Delegates
            // ["3","3","99"] and known delegates 3 and 5, only delegate 3 is added.
            _coCoSService.AddUsersToGroup(new System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.User>(
                _coCoSService.GetAllDelegates().Where(u => model.Delegates.Contains(u.Id.ToString()))), int.Parse(id));

            // Sends an explicit 204 with no body rather than Ok.
            return ResponseMessage(new HttpResponseMessage(HttpStatusCode.NoContent));
        }

        [HttpDelete]
        [Route("{id}/delegates")]
        [SwaggerResponse(HttpStatusCode.NoContent, Description = "Delegates are correctly unassigned from group")]
        public IHttpActionResult UnassignDelegatesFromGroup(string id, EditGroupDelegatesModel model)
        {
            // Uses the same filtering as assignment but passes on only the integer ids. For this
            // DELETE, the model is read from the request body.
            _coCoSService.RemoveUsersFromGroup(new System.Collections.ObjectModel.ObservableCollection<int>(
                _coCoSService.GetAllDelegates().Where(u => model.Delegates.Contains(u.Id.ToString())).Select(u => u.Id)), int.Parse(id));

            return ResponseMessage(new HttpResponseMessage(HttpStatusCode.NoContent));
        }

        [HttpDelete]
        [Route("{id}")]
        public void RemoveDelegateGroup(string id)
        {
            // A false result from RemoveGroups becomes an ApplicationException. A non-numeric id
            // fails earlier, in int.Parse.
            if (!_coCoSService.RemoveGroups(new System.Collections.ObjectModel.ObservableCollection<int>(new int[] { int.Parse(id) })))
                throw new ApplicationException("Failed to remove group");
        }
    }
}
