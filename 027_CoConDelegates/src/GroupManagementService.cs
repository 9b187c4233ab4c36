/*
 * Lists, creates, reads and renames delegate groups through ICoCoSService, turning backend Group
 * records into GroupInfo and GroupDetails. Groups are addressed by the decimal text of their
 * integer id, parsed and matched against a full group list fetched on each call. A newly created
 * group is found by diffing the group list against one taken before the add, matched by Id through
 * LegacyGroupEqualityComparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoCon.Delegates.Models;
using SolnoRia.ClientFramework.Service;

namespace CoCon.Delegates
{
    public class GroupManagementService
    {
        private readonly ICoCoSService _coCoSService;

        public GroupManagementService(ICoCoSService coCoSService)
        {
            _coCoSService = coCoSService;
        }

        public List<GroupInfo> GetDelegateGroups()
        {
            var groups = _coCoSService.GetAllGroups().ToList();

            return groups.Select(CreateGroupInfo).ToList();
        }

        /// <summary>
        /// Throws ApplicationException when AddGroup returns null, and First throws
        /// InvalidOperationException if no group with a new Id appears; otherwise returns the new
        /// group's details.
        /// </summary>
        public GroupDetails CreateDelegateGroup(GroupData data)
        {
            var groups = _coCoSService.GetAllGroups();
            var newGroup = new Group()
            {
                Name = data.Name,
                Color = data.Color
            };

            var result = _coCoSService.AddGroup(newGroup);
            if (result == null)
                throw new ApplicationException("Failed to create group");
            var group = _coCoSService.GetAllGroups().ToList().Except(groups, new LegacyGroupEqualityComparer()).First();
            
            return GetDelegateGroupDetails(group.Id.ToString());
        }

        /// <summary>
        /// Single throws InvalidOperationException when no group has this id; members are listed
        /// through DelegateManagementService.CreateDelegateInfo.
        /// </summary>
        public GroupDetails GetDelegateGroupDetails(string id)
        {
            var group =
                _coCoSService.GetAllGroups().ToList().Single(g => g.Id == int.Parse(id));
            return new GroupDetails()
                {
                    Id = group.Id.ToString(),
                    Name = group.Name,
                    Color = group.Color,
                    Delegates = group.Users.Select(u => DelegateManagementService.CreateDelegateInfo(u)).ToList()
                };
        }

        /// <summary>
        /// Overwrites name and colour, so colour becomes null if data omits it, then re-reads the
        /// group so the result reflects what was stored.
        /// </summary>
        public GroupDetails ChangeDelegateGroupDetails(string id, GroupData data)
        {
            var group =
                _coCoSService.GetAllGroups().ToList().Single(g => g.Id == int.Parse(id));
            
            group.Name = data.Name;
            group.Color = data.Color;
            
            if(!_coCoSService.EditGroup(group))
                throw new ApplicationException("Failed to change group details");
            
            return GetDelegateGroupDetails(id);
        }

        /// <summary>
        /// NumberOfDelegates is the count of the group's Users collection.
        /// </summary>
        public static GroupInfo CreateGroupInfo(Group group)
        {
            return new GroupInfo()
                {
                    Id = group.Id.ToString(),
                    Name = group.Name,
                    Color = group.Color,
                    NumberOfDelegates = group.Users.Count
                };
        }
    }


    /// <summary>
    /// Equality and hash both come from Id alone, so Except treats separately fetched copies of a
    /// group as equal.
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
