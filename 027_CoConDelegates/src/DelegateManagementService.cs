/*
 * Registers, imports and edits conference delegates against an ICoCoSService backend, and turns
 * its User records into DelegateDetails and DelegateInfo results. The write paths compare first,
 * middle and last names case-insensitively to spot duplicates or existing delegates. They then
 * send a User model marked Added or Modified. After that they resolve group names through
 * GroupManagementService into numeric group ids and add the user to each group with one call per
 * group. A registered delegate is found by diffing delegate lists taken before and after the add,
 * matched by Id through LegacyUserEqualityComparer. The write paths throw ApplicationException
 * when the backend reports failure.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using CoCon.Delegates.Models;
using CoCon.Framework.Extensions;
using SolnoRia.ClientFramework.Service;
using Authority = SolnoRia.DataAccess.Authority;
using ObjectState = SolnoRia.DataAccess.ObjectState;

namespace CoCon.Delegates
{
    public class DelegateManagementService
    {
        private readonly ICoCoSService _coCoSService;
        private readonly GroupManagementService _groupService;
        /// <summary>
        /// Used only to record import entries that could not be found again after the add.
        /// </summary>
        private readonly Common.Logging.ILog _log;

        public DelegateManagementService(
            ICoCoSService coCoSService,
            GroupManagementService groupService,
            Common.Logging.ILog log)
        {
            _coCoSService = coCoSService;
            _groupService = groupService;
            _log = log;
        }

        /// <summary>
        /// id must be the decimal text of the backend's integer id, or int.Parse throws
        /// FormatException; the short backend record is mapped straight into DelegateDetails.
        /// </summary>
        public DelegateDetails GetDelegateDetails(string id)
        {
            var user = _coCoSService.GetShortDelegateDetail(int.Parse(id));
            return CreateDelegateDetails(user);
        }

        /// <summary>
        /// Adds one delegate and returns its details as re-read from the backend. With
        /// allowDuplicates false, a case-insensitive match on last, middle and first name against
        /// any existing delegate throws DuplicateNameException before anything is written; for
        /// example, a stored "Smith / null / Anna" blocks "SMITH / null / anna".
        /// </summary>
        public  DelegateDetails RegisterDelegate(DelegateData data, bool allowDuplicates)
        {
            // This snapshot is kept so the newly added record can be picked out of a later
            // listing.
            var users = _coCoSService.GetAllShortDelegates().ToList();

            if (!allowDuplicates && users.Any(d => CompareStringIgnoreCase(d.Name, data.LastName) &&
                                              CompareStringIgnoreCase(d.MiddleName, data.MiddleName) &&
                                              CompareStringIgnoreCase(d.FirstName, data.FirstName)))
            {
                throw new DuplicateNameException();
            }

            // A null return is the only failure signal checked here; the returned object is not
            // used further, and the new record is looked up instead.
            var user = _coCoSService.AddDelegate(CreateUserModel(data));
            if (user == null)
                throw new ApplicationException("Failed to register delegate");

            // Records from the fresh list whose Id is absent from the earlier snapshot are new;
            // matching goes by Id through the comparer rather than by object reference, and First
            // throws InvalidOperationException if no new record shows up.
            var details = _coCoSService.GetAllShortDelegates().ToList().Except(users, new LegacyUserEqualityComparer()).First();

            // Group names are resolved, creating unknown groups, before membership is added; null
            // or empty Groups leaves the delegate in no group.
            UpdateDelegateGroups(details, CreateGroups(data.Groups));

            // Re-read by id so the result includes the group membership just added.
            return GetDelegateDetails(details.Id.ToString());
        }

        /// <summary>
        /// Bulk-creates the entries whose name is not yet stored. Then, for every input entry, new
        /// or existing, it updates country and title when they differ, adds its groups and returns
        /// its details. Example: of three entries, one matches a stored delegate; two are sent in
        /// one AddDelegates call, and all three are looked up and returned afterwards.
        /// </summary>
        public List<DelegateDetails> ImportDelegates(List<DelegateData> data)
        {
            var delegates = _coCoSService.GetAllShortDelegates();
            var delegatesToCreate =
                data.Where(
                        d =>
                            !delegates.Any(o => CompareStringIgnoreCase(d.LastName, o.Name) &&
                                                CompareStringIgnoreCase(d.MiddleName, o.MiddleName) &&
                                                CompareStringIgnoreCase(d.FirstName, o.FirstName)))
                    .ToList();

            // The Any check skips the backend call when every entry already exists; AddDelegates
            // reports failure by returning false.
            if (delegatesToCreate.Any() && !_coCoSService.AddDelegates(new ObservableCollection<User>(delegatesToCreate.Select(CreateUserModel))))
            {
                throw new ApplicationException("Failed to import delegate");
            }

            var result = new List<DelegateDetails>();
            // Re-read after the add so the new records, with their backend ids, can be matched by
            // name.
            var details = _coCoSService.GetAllShortDelegates().ToList();

            foreach (var delegateData in data)
            {
                // FirstOrDefault takes the first name match, so when several stored delegates
                // share a name, the first in backend order is the one edited and grouped.
                var user = details.FirstOrDefault(d => CompareStringIgnoreCase(d.Name, delegateData.LastName) &&
                                                    CompareStringIgnoreCase(d.MiddleName, delegateData.MiddleName) &&
                                                    CompareStringIgnoreCase(d.FirstName, delegateData.FirstName));
                if (user != null)
                {
                    // Only country and title are carried over to a matched delegate, and only when
                    // one of them differs; a null Address keeps the stored country.
                    if (CanDelegateEdited(user, delegateData))
                    {
                        if (delegateData.Address != null)
                        {
                            user.Country = delegateData.Address.Country;
                        }
                        user.Title = delegateData.Title;

                        var editResult = _coCoSService.EditDelegate(user);
                        if (editResult.State != SolnoRia.ProcessorState.Ok)
                        {
                            throw new ApplicationException("Failed to import delegate");
                        }
                        if (editResult.State == SolnoRia.ProcessorState.Ok && editResult.Id != user.Id)
                        {
                            // edited user has new id, get new user
                            user = _coCoSService.GetDelegateDetail(editResult.Id);
                        }
                    }
                    // Group membership is added whether or not the edit above ran.
                    UpdateDelegateGroups(user, CreateGroups(delegateData.Groups));
                    result.Add(CreateDelegateDetails(user));
                }
                else
                {
                    // Unmatched entries are logged and left out of the result instead of failing
                    // the whole import.
                    _log.Error("Failed to find delegate " + delegateData.LastName);
                }
            }

            return result;
        }

        /// <summary>
        /// Overwrites the stored delegate with all fields from data, including nulls for absent
        /// address parts, and rebuilds its group membership from data.Groups. The duplicate-name
        /// check excludes the delegate itself, so saving an unchanged name passes.
        /// </summary>
        public DelegateDetails ChangeDelegateDetails(string id, DelegateData data, bool allowDuplicates)
        {
            var users = _coCoSService.GetAllDelegates().ToList();

            if (!allowDuplicates && users.Where(d => d.Id != int.Parse(id)).Any(d => CompareStringIgnoreCase(d.Name, data.LastName) &&
                                                        CompareStringIgnoreCase(d.MiddleName, data.MiddleName) &&
                                                        CompareStringIgnoreCase(d.FirstName, data.FirstName)))
            {
                throw new DuplicateNameException();
            }

            // Single throws InvalidOperationException when no delegate has this id.
            var user = users.Single(u => u.Id == int.Parse(id));

            // Groups are emptied on the model sent to EditDelegate and re-added after the edit; if
            // data.Groups is null or empty, none are re-added.
            user.Groups.Clear();

            UpdateUserModel(user, data);
           
            var result = _coCoSService.EditDelegate(user);
            if ( result.State != SolnoRia.ProcessorState.Ok)
            {
                throw new ApplicationException("Failed to change delegate details");
            }

            // changed user has new id, get new user
            if (result.Id != user.Id)
            {
                user = _coCoSService.GetDelegateDetail(result.Id);
            }

            UpdateDelegateGroups(user, CreateGroups(data.Groups));

            return GetDelegateDetails(user.Id.ToString());
        }

        /// <summary>
        /// Turns group names into group id strings in input order, creating any missing group with
        /// a fixed default colour. Matching is exact and case-sensitive, so "Board" and "board" are
        /// different groups. Null input returns null, which UpdateDelegateGroups treats as nothing
        /// to add, and an empty list gives an empty list.
        /// </summary>
        private List<string> CreateGroups(List<string> groupNames)
        {
            if (groupNames == null)
                return null;
            var groups = _groupService.GetDelegateGroups();
            var result = new List<string>();
            foreach(var name in groupNames)
            {
                var group = groups.FirstOrDefault(g => g.Name == name);
                
                if (group == null)
                {
                    result.Add(_groupService.CreateDelegateGroup(new GroupData() { Name = name, Color = "#FFFFFF" }).Id);
                }
                else
                {
                    result.Add(group.Id);
                }
            }
            return result;
        }

        /// <summary>
        /// Issues one AddUsersToGroup call per group id, each parsed back to int from the string
        /// form produced by CreateGroups; nothing is removed, so memberships already held stay.
        /// </summary>
        private void UpdateDelegateGroups(User user, List<string> groups)
        {
            if (groups == null || !groups.Any())
                return;

            foreach (var group in groups)
            {
                _coCoSService.AddUsersToGroup(new ObservableCollection<User>(new[] { user }),
                    int.Parse(group));
            }
        }

        /// <summary>
        /// Static so GroupManagementService can list a group's members with it; null voting values
        /// become false and 0.
        /// </summary>
        public static DelegateInfo CreateDelegateInfo(User u)
        {
            return new DelegateInfo()
                {
                    Id = u.Id.ToString(),
                    Firstname = u.FirstName,
                    Middlename = u.MiddleName,
                    Lastname = u.Name,
                    Title = u.Title,
                    VotingRight = u.HaveVotingRight.GetValueOrDefault(),
                    VotingWeight = u.VotingWeight.GetValueOrDefault(),
                    Groups = u.Groups.Select(GroupManagementService.CreateGroupInfo).ToList(),
                    DefaultNameplateLayout = u.DefaultNameplateLayout
                };
        }

        /// <summary>
        /// Flattens backend authority records, returning null rather than an empty list for null
        /// input. Missing start or end times leave those fields at their defaults, while
        /// IsTimePeriod is read with .Value and so must be set.
        /// </summary>
        private static List<DelegateAuthority> ToDelegateAuthority(ObservableCollection<Authority> authority)
        {
            var result = new List<DelegateAuthority>();
            if (authority == null)
                return null;

            foreach (var o in authority)
            {
                var authDel = new DelegateAuthority();
                authDel.Id = o.Id;
                authDel.MeetingId = o.MeetingId.ToString();
                
                if (o.StartTime != null)
                    authDel.StartTime = o.StartTime.Value;
                if (o.EndTime != null)
                    authDel.EndTime = o.EndTime.Value;
                
                authDel.BadgeNumber = o.BadgeNumber;
                authDel.IsTimePeriod = o.IsTimePeriod.Value;
                
                result.Add(authDel);
            }
            return result;
        }

        /// <summary>
        /// IsRegistered is always true here; the numeric street number is turned back into text,
        /// with null staying null.
        /// </summary>
        private DelegateDetails CreateDelegateDetails(User u)
        {
            return new DelegateDetails()
                {
                    Id = u.Id.ToString(),
                    Title = u.Title,
                    FirstName = u.FirstName,
                    MiddleName = u.MiddleName,
                    LastName = u.Name,
                    VotingRight = u.HaveVotingRight.GetValueOrDefault(),
                    VotingWeight = u.VotingWeight.GetValueOrDefault(),
                    Address = new AddressInfo()
                        {
                            Street = u.Street,
                            StreetNumber = u.StreetNumber?.ToString(),
                            PostalCode = u.PostCode,
                            City = u.City,
                            Country = u.Country
                        },
                    IsRegistered = true,
                    Groups = u.Groups.Select(GroupManagementService.CreateGroupInfo).ToList(),
                    DefaultNameplateLayout = u.DefaultNameplateLayout,
                    AuthorityGivers = ToDelegateAuthority(u.AuthorityGivens),
                    AuthorityRecievers = ToDelegateAuthority(u.AuthorityReceives),
                };
          
        }

        /// <summary>
        /// Builds a new backend record marked Added; every address field is null when Address is
        /// null, and badge number and nameplate layout start as empty strings. PinId takes the
        /// decimal text of an int read from the first four bytes of a random Guid, drops any minus
        /// sign and keeps four characters, so -1234567890 becomes "1234".
        /// </summary>
        private static User CreateUserModel(DelegateData data)
        {
            return new User()
                {
                    Title = data.Title,
                    Name = data.LastName,
                    MiddleName = data.MiddleName,
                    FirstName = data.FirstName,
                    Street = data.Address?.Street,
                    StreetNumber = ParseStreetNumber(data.Address?.StreetNumber),
                    PostCode = data.Address?.PostalCode,
                    City = data.Address?.City,
                    Country = data.Address?.Country,
                    PinId = BitConverter.ToInt32(Guid.NewGuid().ToByteArray(), 0).ToString().Replace("-","").Substring(0, 4),
                    HaveVotingRight = data.VotingRight,
                    VotingWeight = data.VotingWeight,
                    AuthorityBadgeNumber = string.Empty,
                    DefaultNameplateLayout = string.Empty,
                    CoCoSEditState = ObjectState.Added
                };
        }

        /// <summary>
        /// Overwrites every editable field, nulling the address parts when Address is null, and
        /// marks the record Modified; PinId, badge number, nameplate layout and groups are left
        /// untouched.
        /// </summary>
        private void UpdateUserModel(User user, DelegateData data)
        {
            user.Title = data.Title;
            user.Name = data.LastName;
            user.MiddleName = data.MiddleName;
            user.FirstName = data.FirstName;
            user.Street = data.Address?.Street;
            user.StreetNumber = ParseStreetNumber(data.Address?.StreetNumber);
            user.PostCode = data.Address?.PostalCode;
            user.City = data.Address?.City;
            user.Country = data.Address?.Country;
            user.HaveVotingRight = data.VotingRight;
            user.VotingWeight = data.VotingWeight;
            user.CoCoSEditState = ObjectState.Modified;
        }

        /// <summary>
        /// Non-numeric or null text yields null instead of throwing: "12" gives 12, while "12a" and
        /// null give null.
        /// </summary>
        private static int? ParseStreetNumber(string value)
        {
            int number;
            return int.TryParse(value, out number) ? number : default(int?);
        }

        /// <summary>
        /// Null-aware equality that ignores case: two nulls are equal, null against "" is not, and
        /// "Smith" matches "SMITH".
        /// </summary>
        private bool CompareStringIgnoreCase(string text1, string text2)
        {
            return text1 != null ? text1.Equals(text2, StringComparison.InvariantCultureIgnoreCase) : text1 == text2;
        }

        /// <summary>
        /// Same null handling as CompareStringIgnoreCase, but case-sensitive.
        /// </summary>
        private bool CompareString(string text1, string text2)
        {
            return text1 != null ? text1.Equals(text2, StringComparison.InvariantCulture) : text1 == text2;
        }

        /// <summary>
        /// True when country or title differs case-sensitively, so "de" against "DE" counts as a
        /// change; a null Address compares the stored country against null.
        /// </summary>
        public bool CanDelegateEdited(User source, DelegateData target)
        {
            return !CompareString(source.Country, target.Address?.Country) ||
                       !CompareString(source.Title, target.Title);
        }
    }

    /// <summary>
    /// Treats two User objects as the same delegate when their Ids match, with the hash taken from
    /// Id so that Except agrees with Equals.
    /// </summary>
    internal class LegacyUserEqualityComparer : IEqualityComparer<User>
    {
        public bool Equals(User x, User y)
        {
            return x.Id == y.Id;
        }

        public int GetHashCode(User obj)
        {
            return obj.Id.GetHashCode();
        }
    }
}
