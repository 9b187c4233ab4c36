using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using SolnoRia.ClientFramework.Service;
using Microsoft.Web.Http;
using Swashbuckle.Swagger.Annotations;
using CoCon.Delegates.V2.Models;

namespace CoCon.Delegates.V2.Controllers
{
    /// <summary>
    /// Controller that provides API for group management.
    /// </summary>
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/groups")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    public class GroupsController : ApiController
    {
        private readonly ICoCoSService _coCoSService;

        /// <summary>Creates an new instance of the <see cref="GroupsController"/> class.</summary>
        /// <param name="coCoSService">CoCoS service client.</param>
        public GroupsController(ICoCoSService coCoSService)
        {
            _coCoSService = coCoSService;
        }

        /// <summary>
        /// Get delegate groups list
        /// </summary>
        /// <remarks>
        /// Returns a list of delegate groups.
        /// </remarks>
        [Route("")]
        [HttpGet]
        public List<GroupInfo> GetDelegateGroups()
        {
            return _coCoSService.GetAllGroups().ToList().Select(CreateGroupInfo).ToList();
        }

        /// <summary>
        /// Returns group details.
        /// </summary>
        /// <remarks>
        /// Returns details of the group.
        /// </remarks>
        [Route("{id}")]
        [HttpGet]
        public GroupDetails GetDelegateGroupDetails(string id)
        {
            // Single throws when no group has this id, and Int32.Parse throws on a non-numeric id,
            // so an unknown or malformed id raises an exception instead of returning null.
            var group = _coCoSService.GetAllGroups().ToList().Single(g => g.Id == Int32.Parse(id));
            return new GroupDetails
            {
                Id = group.Id.ToString(),
                Name = group.Name,
                Color = group.Color,
                Delegates = group.Users.Select(DelegateManagementService.CreateDelegateInfo).Select(AutoMapper.Mapper.Map<CoCon.Delegates.V2.Models.DelegateInfo>).ToList()
            };
        }

        /// <summary>
        /// Creates new group.
        /// </summary>
        /// <remarks>
        /// Creates a new group using provided parameters and returns details of the created group.
        /// </remarks>
        [Route("")]
        [HttpPost]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(CoCon.Delegates.V2.Models.GroupDetails), Description = "Details of created group")]
        public GroupDetails CreateDelegateGroup(GroupData data)
        {
            // A snapshot of the groups is taken before the add, because AddGroup's result is only
            // null-checked and is not used to find the new id.
            var originalGroups = _coCoSService.GetAllGroups();
            if (_coCoSService.AddGroup(new Group { Name = data.Name, Color = data.Color}) is null)
                throw new ApplicationException("Failed to create group");
            // The new group is the one whose id is absent from the snapshot. A group added at the
            // same moment by another caller could be picked instead.
            var createdGroup = _coCoSService.GetAllGroups().Except(originalGroups, new LegacyGroupEqualityComparer()).First();
            return GetDelegateGroupDetails(createdGroup.Id.ToString());
        }

        /// <summary>
        /// Change group details.
        /// </summary>
        /// <remarks>
        /// Change the group name and returns details of modified group.
        /// </remarks>
        [Route("{id}")]
        [HttpPut]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(CoCon.Delegates.V2.Models.GroupDetails), Description = "Details of changed group")]
        public GroupDetails ChangeDelegateGroupDetails(string id, GroupData data)
        {
            // Only the name and color are changed; the other fields of the fetched group are sent
            // back as they are.
            var group = _coCoSService.GetAllGroups().ToList().Single(g => g.Id == Int32.Parse(id));
            group.Name = data.Name;
            group.Color = data.Color;

            if (!_coCoSService.EditGroup(group))
                throw new ApplicationException("Failed to change group details");

            return GetDelegateGroupDetails(id);
        }

        /// <summary>
        /// Assigns delegates to group.
        /// </summary>
        /// <remarks>
        /// Assigns list of delegates to the group.
        /// </remarks>
        [Route("{id}/delegates")]
        [HttpPost]
        [SwaggerResponse(HttpStatusCode.NoContent, Description = "Delegates are correctly assigned to group")]
        public IHttpActionResult AssignDelegatesToGroup(string id, EditGroupDelegatesModel model)
        {
            // Ids that match no delegate are dropped without an error. An empty or all-unknown
            // list sends an empty collection to the service.
            _coCoSService.AddUsersToGroup(
                new ObservableCollection<User>(_coCoSService.GetAllDelegates().Where(u => model.Delegates.Contains(u.Id.ToString()))),
                Int32.Parse(id));

            // The service result is not checked, so this always returns 204.
            return ResponseMessage(new HttpResponseMessage(HttpStatusCode.NoContent));
        }

        /// <summary>
        /// Unassigns delegates from group.
        /// </summary>
        /// <remarks>
        /// Unassigns list of delegates from the group.
        /// </remarks>
        [Route("{id}/delegates")]
        [HttpDelete]
        [SwaggerResponse(HttpStatusCode.NoContent, Description = "Delegates are correctly unassigned from group")]
        public IHttpActionResult UnassignDelegatesFromGroup(string id, EditGroupDelegatesModel model)
        {
            // Only ids of existing delegates are passed on; unknown ids are ignored, and the
            // response is always 204.
            _coCoSService.RemoveUsersFromGroup(
                new ObservableCollection<int>(_coCoSService.GetAllDelegates().Where(u => model.Delegates.Contains(u.Id.ToString())).Select(u => u.Id)),
                Int32.Parse(id));

            return ResponseMessage(new HttpResponseMessage(HttpStatusCode.NoContent));
        }
        
        /// <summary>
        /// Delete delegate group.
        /// </summary>
        /// <remarks>
        /// Delete delegate group specified in the URL.
        /// </remarks>
        [Route("{id}")]
        [HttpDelete]
        public void RemoveDelegateGroup(string id)
        {
            if(!_coCoSService.RemoveGroups(new ObservableCollection<Int32>(new[] { Int32.Parse(id) })))
                throw new ApplicationException("Failed to remove group");
        }

        /// <summary>
        /// Creates a group information object.
        /// </summary>
        public static GroupInfo CreateGroupInfo(Group group)
        {
            return new GroupInfo
            {
                Id = group.Id.ToString(),
                Name = group.Name,
                Color = group.Color,
                NumberOfDelegates = group.Users.Count
            };
        }   
    }

    /// <summary>
    /// Groups are compared by id only, so a renamed or recolored group still counts as one already
    /// seen.
    /// </summary>
    internal class LegacyGroupEqualityComparer : IEqualityComparer<Group>
    {
        public bool Equals(Group x, Group y)
        {
            return x.Id == y.Id;
        }

        public int GetHashCode(Group obj)
        {
            return obj.Id.GetHashCode();
        }
    }
}
