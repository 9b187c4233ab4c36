/*
 * Manages delegates (users), groups and optional fields in the database and keeps open meetings
 * and connected clients in step with each change. Database work runs in short-lived entity
 * contexts opened per call, then the method publishes internal events through
 * EventAggregatorUtility and calls Processor.NotifyToClients. Most methods catch exceptions, log
 * them and return an empty list, null, false or an error ProcessorResult instead of throwing. A
 * delegate or group that already took part in an ended meeting is not overwritten on edit: its row
 * is retired by setting ActiveUntil, a copy is inserted, and open meetings are re-pointed to the
 * copy, so ActiveUntil == null marks the current records. Import and export write and read groups
 * and delegates as one XML document through DataContractSerializer.
 */
namespace SolnoRia.Processor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using System.Runtime.Serialization;
    using System.Xml;
    using SolnoRia.DataAccess;
    using NLog;
    using SolnoRia.DataAccess.Repository.Meetings;
    using SolnoRia.Processor.Meetings.Specifications;
    using CodeProject.Data.Entity;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Text;
    using System.IO;
    using SolnoRia.DataAccess.Infrastructure;
    using SolnoRia.Processor.Caliburn.Micro;
    using SolnoRia.Processor.InternalEventShared.DelegateEvents;
    using SolnoRia.Processor.InternalEventShared.MeetingEvents;
    using SolnoRia.Processor.Processors.Events;
    using SolnoRia.Processor.Meetings;
    using System.Threading.Tasks;

    /// <summary>
    /// Holds the DataDealer given at construction; its Data, NotifyToClients, NotifyToSystem,
    /// LoginData and TimerManager members supply meeting state and client and system notification
    /// to the methods below.
    /// </summary>
    public class DelegateManagement
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Public setter, so the dealer can be swapped after construction; every method reads it at
        /// call time.
        /// </summary>
        public DataDealer Processor { get; set; }
        
        /// <summary>
        /// Settings store for the server configuration, used only by FingerprintNFIQ to read and
        /// write the "NFIQ" value.
        /// </summary>
        private readonly SettingsHelper _serverSettingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);

        public DelegateManagement(DataDealer processor)
        {
            Processor = processor;
        }

        /// <summary>
        /// Returns current delegates (ActiveUntil null) sorted by Name, with groups, optional
        /// fields, fingerprints, picture and both authority directions eagerly loaded, including
        /// the other party and the meeting of each authority. Any exception is logged and yields an
        /// empty list, which is also what an empty table yields.
        /// </summary>
        public List<User> GetAllDelegates()
        {
            try
            {
                    using (var ctx = new CoCoSEntities())
                    {
                        var result = ctx.UserSet
                            .Include("Groups")
                            .Include("AuthorityGivens")
                            .Include("AuthorityReceives")
                            .Include("OptionalFields")
                            .Include("Fingerprints")
                            .Include("PictureData")
                            .Include("AuthorityGivens.UserTo")
                            .Include("AuthorityGivens.Meeting")
                            .Include("AuthorityReceives.UserFrom")
                            .Include("AuthorityReceives.Meeting")
                            .Where(d=> d.ActiveUntil == null).OrderBy(d => d.Name).ToList();
                        // The result goes through DetachObjectGraph before the context is disposed
                        // at the end of the using block, and that graph is what callers receive.
                        return ctx.DetachObjectGraph(result);
                    }
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while getting all delegates");
                return new List<User>();
            }
        }

        /// <summary>
        /// Like GetAllDelegates but without the ActiveUntil filter, so retired rows are returned
        /// too, in no particular order; it also loads nameplate bitmaps and their bitmap data.
        /// </summary>
        public List<User> GetAllDelegatesIgnoreActiveUntil()
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    // With lazy loading and proxies off, any navigation not named in Include stays
                    // unloaded, so the loops below fill the authority endpoints, meetings and
                    // nameplate bitmaps explicitly.
                    ctx.ContextOptions.LazyLoadingEnabled = false;
                    ctx.ContextOptions.ProxyCreationEnabled = false;

                    var result = ctx.UserSet
                            .Include("Groups")
                            .Include("AuthorityGivens")
                            .Include("AuthorityReceives")
                            .Include("Fingerprints")
                            .Include("OptionalFields")
                            .Include("PictureData")
                            .Include("PictureData")
                            .ToList();

                    // For each user, loads the receiving user and meeting of every given
                    // authority, the giving user and meeting of every received authority, then the
                    // nameplate bitmaps and each bitmap's data; all through LoadWithRetry(3) while
                    // the context is still open.
                    foreach (var user in result)
                    {
                        foreach (var authorityGiven in user.AuthorityGivens)
                        {
                            authorityGiven.UserToReference.LoadWithRetry(3);
                            authorityGiven.MeetingReference.LoadWithRetry(3);
                        }

                        foreach (var authorityReceived in user.AuthorityReceives)
                        {
                            authorityReceived.UserFromReference.LoadWithRetry(3);
                            authorityReceived.MeetingReference.LoadWithRetry(3);
                        }

                        user.NameplateBitmaps.LoadWithRetry(3);
                        foreach (var namePlate in user.NameplateBitmaps)
                        {
                            namePlate.BitmapDataReference.LoadWithRetry(3);
                        }
                    }


                    return ctx.DetachObjectGraph(result);
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while getting all delegates");
                return new List<User>();
            }
        }

        /// <summary>
        /// Lighter query for lists: current delegates with only groups and fingerprints included,
        /// unordered, and returned without DetachObjectGraph.
        /// </summary>
        public List<User> GetAllShortDelegates()
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    var result = ctx.UserSet
                            .Include(x => x.Groups)
                            .Include(x => x.Fingerprints)
                            .Where(x => x.ActiveUntil == null)
                            .ToList();
                    return result;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while getting all delegates(without reference)");
                return new List<User>();
            }
        }

        /// <summary>
        /// Looks a user up by Id with no includes and no ActiveUntil filter, so retired rows are
        /// found too. Returns null when the Id is unknown, and also on any exception, including the
        /// one SingleOrDefault throws if more than one row matches.
        /// </summary>
        public User GetShortDelegate(int id)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    var result = ctx.UserSet.SingleOrDefault(x => x.Id == id);
                    return result;
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                return null;
            }
        }

        /// <summary>
        /// True only when the Id belongs to a current (not retired) delegate. There is no try/catch
        /// here, so database errors reach the caller.
        /// </summary>
        public bool IsDelegateExist(int delegateId)
        {
            using (var ctx = new CoCoSEntities())
            {
                return ctx.UserSet.Any(o => o.Id == delegateId && o.ActiveUntil == null);
            }
        }

        /// <summary>
        /// Returns current delegates that are not members of the given group, sorted by Name then
        /// FirstName. An unknown group Id returns null while a failure returns an empty list, so
        /// callers see two different "nothing" values.
        /// </summary>
        public List<User> GetUnassignedDelegates(int groupId)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    var group = ctx.GroupSet.FirstOrDefault(x => x.Id == groupId);
                    if (group != null)
                    {
                        // All() over an empty Groups collection is true, so delegates that belong
                        // to no group are included.
                        var result = ctx.UserSet.Include(x => x.Groups).Where(u => u.Groups.All(x => x.Id != group.Id)
                            && u.ActiveUntil == null).OrderBy(u => u.Name).ThenBy(u => u.FirstName).ToList();

                        return result;
                    }
                    return null;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while getting unassigned delegates");
                return new List<User>();
            }
        }

        /// <summary>
        /// Returns the subset of the given ids whose users have no MeetingUser rows in any meeting;
        /// ids with no matching user do not appear. Example: ids [1, 2, 3] where user 2 sits in
        /// some meeting and user 3 does not exist gives [1].
        /// </summary>
        public List<int> DelegatesNotInDBMeeting(List<int> ids)
        {
            try
            {
                List<int> result;
                using (var ctx = new CoCoSEntities())
                {
                    result = ctx.UserSet.Include(s => s.MeetingUsers).
                        Where(s => ids.Contains(s.Id) && s.MeetingUsers.Count == 0).Select(s => s.Id).ToList();
                }
                return result;
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while retrieving delegates that are not in a saved meeting");
                return new List<int>();
            }
        }
        
        /// <summary>
        /// Reports whether any of the given users is a participant of the meeting whose State is
        /// "Running". No running meeting gives false; any exception, including the one
        /// SingleOrDefault throws when two meetings are running, is logged and falls through to the
        /// final return true, so a failure reads as "in use".
        /// </summary>
        public bool AnyUserInActiveMeeting(List<int> userIds)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    var activeMeeting = ctx.MeetingSet.SingleOrDefault(x => x.State == "Running");
                    if (activeMeeting == null)
                    {
                        return false;
                    }

                    // The query is only built here; Any() and the FirstOrDefault below each run it
                    // as a separate database query.
                    var actMeeUsers = ctx.MeetingUserSet.Where(x => x.MeetingId == activeMeeting.Id);
                    if (!actMeeUsers.Any())
                    {
                        return false;
                    }
                    // True when at least one MeetingUser of the running meeting has a UserId in
                    // userIds; an empty userIds list gives false.
                    return actMeeUsers.FirstOrDefault(x => userIds.Contains(x.UserId)) != null;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "AnyUserInActiveMeeting: ");
            }
            return true;
        }

        /// <summary>
        /// Loads the picture reference of the user with this Id and returns whatever it holds. An
        /// unknown Id or a failure returns a new, empty BinaryData instead of null.
        /// </summary>
        public BinaryData GetDelegatePicture(int delegateId)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    var user = ctx.UserSet.FirstOrDefault(y => y.Id == delegateId);
                    if (user != null)
                    {
                        user.PictureDataReference.Load();
                        return user.PictureData;
                    }

                    return new BinaryData();
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while getting picture of delegate");
                return new BinaryData();
            }
        }

        /// <summary>
        /// Normalizes voting fields in place: a null HaveVotingRight becomes true with weight 1.0
        /// (any stored weight is overwritten); true with a null or 0.0 weight gets weight 1.0;
        /// false is kept and its weight left alone. Examples: (null, 3.5) becomes (true, 1.0);
        /// (true, 0.0) becomes (true, 1.0); (false, 2.0) stays. A null user is ignored and errors
        /// are only logged.
        /// </summary>
        private void CheckVotingRight(User user)
        {
            try
            {
                if (user == null)
                {
                    return;
                }

                if (user.HaveVotingRight == null)
                {
                    user.HaveVotingRight = true;
                    user.VotingWeight = 1.0;
                }
                else if (user.HaveVotingRight.HasValue && user.HaveVotingRight.Value)
                {
                    user.HaveVotingRight = true;
                    if (user.VotingWeight == null || user.VotingWeight.Equals(0.0))
                        user.VotingWeight = 1.0;
                }
                else if (user.HaveVotingRight.HasValue && user.HaveVotingRight == false)
                {
                    user.HaveVotingRight = false;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Inserts through AddDelegateToDatabase and publishes DelegateAdded only when that
        /// returned a user; on failure it returns null and publishes nothing.
        /// </summary>
        public User AddDelegate(User user)
        {
            var newDelegate = AddDelegateToDatabase(user);
            if (newDelegate != null)
            {
                EventAggregatorUtility.GetInstance().Publish(new DelegateAdded{ DelegateId = newDelegate.Id });
            }
            return newDelegate;
        }
        /// <summary>
        /// Backed by the "NFIQ" server setting. Reading it when the setting is missing first writes
        /// 40, so the getter can persist a value; int.Parse throws if the stored text is not an
        /// integer, and nothing here catches that.
        /// </summary>
        public int FingerprintNFIQ
        {
            get
            {
                if (_serverSettingsHelper.GetSetting("NFIQ") == null)
                {
                    _serverSettingsHelper.ChangeSetting("NFIQ", 40);//default value = 40
                }

                return int.Parse(_serverSettingsHelper.GetSetting("NFIQ"));
            }
            set
            {
                _serverSettingsHelper.ChangeSetting("NFIQ", value);
            }
        }

        /// <summary>
        /// Same value as the FingerprintNFIQ getter, including writing 40 when the setting is
        /// missing.
        /// </summary>
        public int GetDefaultNFIQValue()
        {
            return FingerprintNFIQ;
        }

        /// <summary>
        /// Core insert shared by AddDelegate and by EditDelegate for replacement copies. It forces
        /// a new row, resolves groups to current rows, saves, then moves onto the new row any
        /// authorities that pointed at the incoming user's old Id, reloads references and notifies
        /// clients. Returns the same User object, now carrying its database Id, or null on any
        /// failure.
        /// </summary>
        private User AddDelegateToDatabase(User user)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ContextOptions.LazyLoadingEnabled = false;
                    ctx.ContextOptions.ProxyCreationEnabled= false;

                    ObjectSet<Authority> authorityObjectSet = ctx.AuthoritySet;
                    // Authorities where the incoming Id is giver or receiver are read before the
                    // Id is reset below, because after the reset that Id is no longer available to
                    // match on.
                    var authsCurrentDelegate = authorityObjectSet.Include(x => x.UserFrom)
                                              .Where(x => x.UserFrom.Id == user.Id).ToList();
                    var authsOtherDelegates = authorityObjectSet.Include(x => x.UserTo)
                                             .Where(x => x.UserTo.Id == user.Id).ToList();

                    // Id 0 makes the context insert a new row; DateCreated and ActiveFrom are
                    // always set to now, whatever the caller sent.
                    user.Id = 0;
                    user.DateCreated = DateTime.Now;
                    user.ActiveFrom = DateTime.Now;

                    // A caller-supplied UserId is kept and only an empty Guid gets a fresh one.
                    // EditDelegate depends on this: it blanks the old row's UserId first so the
                    // copy can keep the same UserId.
                    if (user.UserId == Guid.Empty) {
                        user.UserId = Guid.NewGuid();
                    }

                    // The picture is always replaced by a new BinaryData built from the incoming
                    // one, so the new user gets its own picture row; a missing picture becomes an
                    // empty byte array with an empty type.
                    var binaryData = new BinaryData
                    {
                        Data = user.PictureData?.Data ?? Array.Empty<byte>(),
                        Type = user.PictureData?.Type ?? ""
                    };
                    user.PictureData = binaryData;

                    CheckVotingRight(user);

                    // Each incoming group is resolved by Id if that group exists and is current,
                    // otherwise by the current group with the same Name, otherwise to null, which
                    // is dropped below. Example: group 5 was retired and copied as group 9 with
                    // the same name, so a delegate sent with group 5 joins group 9.
                    var groups = user.Groups.ToList();
                    if (groups.Count > 0)
                    {
                        for (int i = 0; i < groups.Count; i++)
                        {
                            var g = groups[i];
                            var result = ctx.GroupSet.FirstOrDefault(x => x.Id == g.Id);
                            if (result == null || result.ActiveUntil != null)
                            {
                                result = ctx.GroupSet.FirstOrDefault(x => x.ActiveUntil == null && x.Name == g.Name);
                            }
                            groups[i] = result;
                        }
                    }

                    // Clearing and re-adding leaves only groups loaded from this context in the
                    // collection, never the caller's detached instances.
                    user.Groups.Clear();
                    foreach (var group in groups)
                    {
                        if (group != null)
                        {
                            user.Groups.Add(group);
                        }
                    }
                    // New fingerprints (Id 0) get the user's Id, which at this point is already 0
                    // after the reset above.
                    foreach (var fp in user.Fingerprints)
                    {
                        if (fp.Id == 0)
                        {
                            fp.UserId = user.Id;
                        }
                    }
                    // The first save inserts the user and assigns its new Id.
                    ctx.UserSet.AddObject(user);
                    ctx.SaveChanges();

                    // The second save re-points the authorities found earlier to the new row, so
                    // given and received authorities follow the delegate onto the copy.
                    foreach (var authority in authsCurrentDelegate)
                    {
                        authority.UserFrom = user;
                    }
                    foreach (var authority in authsOtherDelegates)
                    {
                        authority.UserTo = user;
                    }
                    ctx.SaveChanges();

                    // References are reloaded on the still-open context so the user sent to
                    // clients carries its picture and both ends of every authority.
                    user.PictureDataReference.LoadWithRetry(3);

                    var uagsGroups = user.Groups.ToList();
                    foreach (var givenAuth in user.AuthorityGivens)
                    {
                        givenAuth.UserToReference.LoadWithRetry(3);
                        givenAuth.UserFromReference.LoadWithRetry(3);
                    }

                    foreach (var receivedAuth in user.AuthorityReceives)
                    {
                        receivedAuth.UserToReference.LoadWithRetry(3);
                        receivedAuth.UserFromReference.LoadWithRetry(3);
                    }
                    // Clients receive one DelegateAdded and then one UsersAddedToGroup call per
                    // resolved group.
                    Processor.NotifyToClients.DelegateAdded(user);
                    foreach (var g in uagsGroups)
                    {
                        Processor.NotifyToClients.UsersAddedToGroup(new List<User> { user }, g.Id);
                    }
                }
                return user;
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while adding delegate");
                return null;
            }
        }

        /// <summary>
        /// Bulk insert. Each user gets a fresh UserId, timestamps and voting normalization; its
        /// group and authority links are stripped and remembered as ids, then re-attached to rows
        /// fetched in one query each, and all users are saved together. MaxBadgeNumber in
        /// DatabaseOptions is then raised to the highest numeric badge. Returns false on any
        /// failure with nothing sent to clients.
        /// </summary>
        public bool AddDelegates(IEnumerable<User> users)
        {
            var usersFromClient = users.ToList();
            try
            {
                var uGroups = new Dictionary<User, IList<int>>();
                var allGroupIds = new List<int>();
                var uAuthGiven = new Dictionary<User, IList<int>>();
                var uAuthReceive = new Dictionary<User, IList<int>>();
                var allAuthroityIds = new List<int>();
                // Meeting links from the source objects are dropped, so imported users start with
                // no MeetingUser rows.
                usersFromClient.ForEach(s =>
                {
                    s.MeetingUsers.Clear();
                    s.UserId = Guid.NewGuid();
                    s.DateCreated = DateTime.Now;
                    s.ActiveFrom = DateTime.Now;
                    if (s.Groups == null)
                    {
                        s.Groups = new EntityCollection<Group>();
                    }
                    if (s.AuthorityGivens == null)
                    {
                        s.AuthorityGivens = new EntityCollection<Authority>();
                    }
                    if (s.AuthorityReceives == null)
                    {
                        s.AuthorityReceives = new EntityCollection<Authority>();
                    }
                    CheckVotingRight(s);
                    // The remembered ids are keyed by the User instance; the same instance
                    // appearing twice in the input makes Dictionary.Add throw, which ends in the
                    // catch and returns false.
                    var groupIds = s.Groups.Select(g => g.Id).ToList();
                    uGroups.Add(s, groupIds);
                    allGroupIds.AddRange(groupIds);
                    s.Groups.Clear();

                    var ugAuthroity = s.AuthorityGivens.Select(g => g.Id).ToList();
                    uAuthGiven.Add(s, ugAuthroity);
                    allAuthroityIds.AddRange(ugAuthroity);
                    s.AuthorityGivens.Clear();

                    var uaAuthroity = s.AuthorityReceives.Select(g => g.Id).ToList();
                    uAuthReceive.Add(s, uaAuthroity);
                    allAuthroityIds.AddRange(uaAuthroity);
                    s.AuthorityReceives.Clear();

                    // A non-empty layout that VerifyUserNameplateLayout does not confirm is
                    // blanked; this costs one service call per user that has a layout.
                    if (!string.IsNullOrEmpty(s.DefaultNameplateLayout) && !VerifyUserNameplateLayout(s.DefaultNameplateLayout))
                    {
                        s.DefaultNameplateLayout = string.Empty;
                    }

                    // Nameplate bitmaps get new Guid ids so they are inserted as new rows rather
                    // than matched to existing ones.
                    if (s.NameplateBitmaps != null)
                    {
                        foreach (var nameplate in s.NameplateBitmaps)
                        {
                            if (nameplate != null)
                            {
                                nameplate.Id = Guid.NewGuid();
                            }
                        }
                    }

                });
                using (var entity = new CoCoSEntities())
                {
                    logger.Info("Starting try to add batch users");
                    entity.ContextOptions.LazyLoadingEnabled = false;
                    // Duplicate ids are removed before the single IN query; ids with no group row
                    // are simply not re-attached.
                    allGroupIds = allGroupIds.Distinct().ToList();
                    var groups = entity.GroupSet.Where(s => allGroupIds.Contains(s.Id)).ToList();
                    foreach (var uGroup in uGroups)
                    {
                        groups.Where(s => uGroup.Value.Contains(s.Id)).ToList().ForEach(g =>
                        {
                            uGroup.Key.Groups.Add(g);
                        });
                    }

                    allAuthroityIds = allAuthroityIds.Distinct().ToList();
                    var authorities = entity.AuthoritySet.Where(a => allAuthroityIds.Contains(a.Id)).ToList();
                    // Given authorities get the new user as UserFrom, received ones as UserTo;
                    // authority ids not found in the database are dropped without notice.
                    foreach (var uAuth in uAuthGiven)
                    {
                        authorities.Where(s => uAuth.Value.Contains(s.Id)).ToList().ForEach(a =>
                        {
                            a.UserFrom = uAuth.Key;
                        });
                    }

                    foreach (var uAuth in uAuthReceive)
                    {
                        authorities.Where(s => uAuth.Value.Contains(s.Id)).ToList().ForEach(a =>
                        {
                            a.UserTo = uAuth.Key;
                        });
                    }
                    usersFromClient.ForEach(s =>
                    {
                        entity.UserSet.AddObject(s);
                    });
                    entity.SaveChanges();

                    // badgeNum is the largest badge number that parses as an int, starting from 0;
                    // others are skipped. Example: badges "12", "A7", "30" give 30; no numeric
                    // badges give 0.
                    var databaseOpt = entity.DatabaseOptionsSet.FirstOrDefault();
                    var badgeNum = 0;
                    foreach (var user in usersFromClient)
                    {
                        if (int.TryParse(user.BadgeNumber, out var curBadgeNumber))
                        {
                            badgeNum = badgeNum < curBadgeNumber ? curBadgeNumber : badgeNum;
                        }
                    }
                    if (databaseOpt != null)
                    {
                        // A lifted comparison with a null MaxBadgeNumber is false, so the explicit
                        // null check is what lets a first value be stored. If no options row
                        // exists, one is created holding badgeNum.
                        if (badgeNum > databaseOpt.MaxBadgeNumber || databaseOpt.MaxBadgeNumber == null)
                        {
                            databaseOpt.MaxBadgeNumber = badgeNum;
                        }
                    }
                    else
                    {
                        databaseOpt = new SolnoRia.DataAccess.DatabaseOptions
                        {
                            MaxBadgeNumber = badgeNum
                        };
                        entity.DatabaseOptionsSet.AddObject(databaseOpt);
                    }
                    entity.SaveChanges();
                    logger.Info("Successed to add batch users");
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Fail to add users");
                return false;
            }
            // Client notification runs on a background task that is not awaited; true is returned
            // as soon as the task is started.
            Task.Factory.StartNew(() =>
            {
                Processor.NotifyToClients.DelegateListAdded(usersFromClient);
            });

            return true;
        }

        /// <summary>
        /// Two paths, chosen by whether the delegate took part in an ended meeting. If so, the
        /// stored row is retired and a copy is inserted through AddDelegateToDatabase, and open
        /// meetings and agenda lecturers are moved to the copy; otherwise the stored row is updated
        /// field by field. Returns Ok with the id now standing for the delegate (new or unchanged),
        /// ValidationError for an unknown Id, and ExecutionError on failure.
        /// </summary>
        public ProcessorResult EditDelegate(User user)
        {
            try
            {
                var result = new ProcessorResult(ProcessorState.Ok);
                // args is an anonymous object holding newDelegateId; it is reassigned with the
                // same shape so the id can change once a copy exists.
                var args = new { newDelegateId = 0 };
                var delegateId = 0;

                args = new
                {
                    newDelegateId = user.Id
                };
                // Lazy loading is turned on because MeetingUsers, Meeting, Groups and
                // LecturerAgendaItems are read below without Include.
                using (var ctx = new EfUnitOfWork())
                {
                    ctx.SetLazyLoadingEnabled(true);
                    var delegateDB =
                        ctx.Context.UserSet
                        .Select(o => o)
                        .FirstOrDefault(o => o.Id == args.newDelegateId);
                    if (delegateDB == null)
                    {
                        result = new ProcessorResult(ProcessorState.ValidationError);
                        return result;
                    }

                    delegateId = delegateDB.Id;

                    // History-keeping branch: any participation in an ended meeting means the
                    // stored row must stay as it was.
                    if (delegateDB.MeetingUsers.Any(o => o.Meeting.IsEnded))
                    {
                        // Group membership differences are applied to the old row first: groups
                        // dropped by the edit are removed from meeting groups and the group,
                        // groups added are joined. Each helper opens its own context.
                        foreach (var group in delegateDB.Groups)
                        {
                            if (user.Groups.All(x => x.Id != group.Id))
                            {
                                RemoveMeetingDelegateFromMeetingGroup(new List<int> { delegateDB.Id }, group.Id);
                                RemoveUsersFromGroup(new List<int> { delegateDB.Id }, group.Id);
                            }
                        }

                        foreach (var group in user.Groups)
                        {
                            if (delegateDB.Groups.All(x => x.Id != group.Id))
                            {
                                AddMeetingDelegateToMeetingGroup(new List<User> { delegateDB }, group.Id);
                                AddUsersToGroup(new List<User> { delegateDB }, group.Id);
                            }
                        }
                        // The previous values are kept so the retirement can be undone if
                        // inserting the copy fails.
                        var previousActiveUntil = delegateDB.ActiveUntil;
                        var previousUserId = delegateDB.UserId;
                        var previousBadgeNumber = delegateDB.BadgeNumber;
                        var previousBackupBadgeNumber = delegateDB.BackupBadgeNumber;
                        var previousAuthorityBadgeNumber = delegateDB.AuthorityBadgeNumber;
                        // Retirement blanks UserId and all three badge numbers so the copy can
                        // take them over without clashing; badge and UserId lookups elsewhere also
                        // match only current rows.
                        delegateDB.ActiveUntil = DateTime.Now;
                        delegateDB.UserId = Guid.Empty;
                        delegateDB.BadgeNumber = string.Empty;
                        delegateDB.BackupBadgeNumber = string.Empty;
                        delegateDB.AuthorityBadgeNumber = String.Empty;
                        // Authority collections on the incoming object are emptied; the copy gets
                        // its authorities instead from AddDelegateToDatabase moving rows that
                        // pointed at this same Id.
                        user.AuthorityGivens.Clear();
                        user.AuthorityReceives.Clear();
                        ctx.Context.SaveChanges();
                        //Save Edit
                        var dDelegate = (User)ctx.Context.DetachObjectGraph(user);

                        // The nameplate layout comes from the stored row, not from the incoming
                        // object.
                        dDelegate.DefaultNameplateLayout = delegateDB.DefaultNameplateLayout;

                        // If the copy cannot be inserted, the old row's ActiveUntil, UserId and
                        // badge numbers are restored and saved, and ExecutionError is returned.
                        if (AddDelegateToDatabase(dDelegate) == null)
                        {
                            logger.Error("Error while adding a new delegate as replacement of an existing one");
                            delegateDB.ActiveUntil = previousActiveUntil;
                            delegateDB.UserId = previousUserId;
                            delegateDB.BadgeNumber = previousBadgeNumber;
                            delegateDB.BackupBadgeNumber = previousBackupBadgeNumber;
                            delegateDB.AuthorityBadgeNumber = previousAuthorityBadgeNumber;
                            ctx.Context.SaveChanges();
                            return new ProcessorResult(ProcessorState.ExecutionError);
                        }
                        else
                        {
                            // From here on args.newDelegateId holds the copy's database Id.
                            args = new
                            {
                                newDelegateId = dDelegate.Id
                            };
                        }

                        //Detach object from meeting component
                        const string updateMeetingUserMySql = "UPDATE dbo.MeetingUserSet SET UserId = {0} WHERE Id = {1}";
                        // Only participations in meetings not yet ended are re-pointed to the
                        // copy, through a direct store command whose {0} and {1} are filled as
                        // parameters; ended meetings keep referring to the retired row.
                        foreach (var meetingUser in delegateDB.MeetingUsers.Where(o => !o.Meeting.IsEnded))
                        {
                            ctx.Context.ExecuteStoreCommand(updateMeetingUserMySql, args.newDelegateId, meetingUser.Id);
                        }

                        //Detach object from Agenda Component
                        const string updateLecturerAgendaMySql = "UPDATE UserLecturerAgendaItem SET Users_Id = {0} WHERE LecturerAgendaItems_Id = {1} and Users_Id = {2}";
                        // Lecturer links move to the copy for template meetings and for meetings
                        // not ended; clients hear about each moved link only when that meeting is
                        // being edited.
                        foreach (var lecturerAgendaItem in delegateDB.LecturerAgendaItems)
                        {
                            if (lecturerAgendaItem.Agenda.Meeting.IsTemplateMeeting
                                || !lecturerAgendaItem.Agenda.Meeting.IsEnded)
                            {
                                ctx.Context.ExecuteStoreCommand(updateLecturerAgendaMySql, args.newDelegateId, lecturerAgendaItem.Id, delegateDB.Id);
                                if (lecturerAgendaItem.Agenda.Meeting.IsEditing)
                                {
                                    Processor.NotifyToClients.LectureUsersUpdated(delegateDB.Id, args.newDelegateId, lecturerAgendaItem.Id);
                                }
                            }
                        }
                        // DelegateCopied is always published in this branch;
                        // DelegateChangedInMeeting only while a meeting is running or prepared.
                        EventAggregatorUtility.GetInstance().Publish(new DelegateCopied { OldId = delegateDB.Id, NewId = args.newDelegateId });
                        if (Processor.Data.IsMeetingRunning || Processor.Data.IsMeetingPrepared)
                        {
                            EventAggregatorUtility.GetInstance().Publish(new DelegateChangedInMeeting
                            {
                                OldUserId = delegateDB.Id,
                                NewUser = ctx.Context.DetachObjectGraph(dDelegate),
                            });
                        }

                    }
                    else
                    {
                        // In-place branch: groups dropped by the edit are removed first; groups
                        // added are handled further down.
                        foreach (var group in delegateDB.Groups)
                        {
                            if (!user.Groups.Any(x => x.Id == group.Id))
                            {
                                RemoveMeetingDelegateFromMeetingGroup(new List<int> { delegateDB.Id }, group.Id);
                                RemoveUsersFromGroup(new List<int> { delegateDB.Id }, group.Id);
                            }
                        }

                        // Scalar fields are copied from the incoming object, DateCreated included;
                        // because ActiveUntil is copied too, an edit that sets it retires the
                        // delegate in place.
                        delegateDB.DateLastModified = DateTime.Now;
                        delegateDB.PicturePath = user.PicturePath;
                        delegateDB.Name = user.Name;
                        delegateDB.MiddleName = user.MiddleName;
                        delegateDB.FirstName = user.FirstName;
                        delegateDB.DateCreated = user.DateCreated;
                        delegateDB.Street = user.Street;
                        delegateDB.StreetNumber = user.StreetNumber;
                        delegateDB.PostCode = user.PostCode;
                        delegateDB.City = user.City;
                        delegateDB.Country = user.Country;
                        delegateDB.District = user.District;
                        delegateDB.BadgeNumber = user.BadgeNumber;
                        delegateDB.Title = user.Title;
                        delegateDB.BadgeNumber = user.BadgeNumber;
                        delegateDB.BadgeValidFrom = user.BadgeValidFrom;
                        delegateDB.BadgeValidUntil = user.BadgeValidUntil;
                        delegateDB.IsTemporary = user.IsTemporary;
                        delegateDB.ActiveUntil = user.ActiveUntil;
                        delegateDB.Biography = user.Biography;
                        delegateDB.BirthDate = user.BirthDate;
                        delegateDB.HaveVotingRight = user.HaveVotingRight;
                        delegateDB.VotingWeight = user.VotingWeight;
                        delegateDB.UserName = user.UserName;
                        delegateDB.Password = user.Password;
                        delegateDB.PinId = user.PinId;
                        delegateDB.PhoneNumber = user.PhoneNumber;
                        delegateDB.Email = user.Email;
                        delegateDB.NumericKeypadData = user.NumericKeypadData;
                        delegateDB.BackupBadgeNumber = user.BackupBadgeNumber;
                        delegateDB.AuthorityBadgeNumber = user.AuthorityBadgeNumber;
                        delegateDB.NumericKeypadData = user.NumericKeypadData;

                        // An existing picture row is updated in place; otherwise a new one is
                        // created, with an empty type and byte array when the incoming picture is
                        // missing.
                        if (delegateDB.PictureData != null)
                        {
                            delegateDB.PictureData.Update(user.PictureData);
                        }
                        else
                        {
                            delegateDB.PictureData = new BinaryData
                            {
                                Type = user.PictureData?.Type ?? "",
                                Data = user.PictureData?.Data?? Array.Empty<byte>(),
                            };
                        }

                        // Optional fields are matched by Index. A missing one is created with the
                        // incoming Key; an existing one keeps its Key and only takes the Value.
                        // Stored fields whose Index is absent from the incoming object are left
                        // untouched.
                        foreach (var optionalField in user.OptionalFields)
                        {
                            var oldOptionalField = delegateDB.OptionalFields.FirstOrDefault(y => y.Index == optionalField.Index);
                            if (oldOptionalField == null)
                            {
                                oldOptionalField = new OptionalField
                                {
                                    Index = optionalField.Index,
                                    Key = optionalField.Key
                                };
                                delegateDB.OptionalFields.Add(oldOptionalField);
                            }

                            oldOptionalField.IsTemplate = false;
                            oldOptionalField.Value = optionalField.Value;
                        }
                        // Voting is normalized after the copy, so for example HaveVotingRight true
                        // with weight 0 is saved as weight 1.0.
                        CheckVotingRight(delegateDB);
                        
                        // Groups present in the edit but not on the stored row are joined both as
                        // meeting groups and as group membership.
                        if (user.Groups.Count > 0)
                        {
                            foreach (var g in user.Groups)
                            {
                                if (delegateDB.Groups.All(x => x.Id != g.Id))
                                {
                                    AddMeetingDelegateToMeetingGroup(new List<User> { delegateDB }, g.Id);
                                    AddUsersToGroup(new List<User> { delegateDB }, g.Id);
                                }
                            }
                        }

                        // Nameplates and their bitmap data are loaded before the snapshot so the
                        // comparison in UpdateUserNameplate sees the stored state.
                        delegateDB.NameplateBitmaps.Load();
                        foreach (var o in delegateDB.NameplateBitmaps)
                        {
                            o.BitmapDataReference.Load();
                        }
                        // Snapshot, merge, snapshot again: bitmaps that were attached before the
                        // merge and are gone after it are deleted outright with DeleteObject.
                        var nameplatesPrev = delegateDB.NameplateBitmaps.ToList();
                        UpdateUserNameplate(delegateDB, user);
                        var nameplatesCurrent = delegateDB.NameplateBitmaps.ToList();
                        foreach (var nameplate in nameplatesPrev.Where(o => !nameplatesCurrent.Contains(o)))
                        {
                            ctx.Context.NameplateBitmapSet.DeleteObject(nameplate);
                        }

                        // Fingerprints are synced by Index: stored ones with no incoming match are
                        // deleted, matches take the incoming Data, and new indexes are added with
                        // the incoming UserId.
                        foreach (var source in delegateDB.Fingerprints.ToList())
                        {
                            if (!user.Fingerprints.Any(target => target.Index == source.Index))
                            {
                                ctx.Context.FingerprintDataSet.DeleteObject(source);
                            }
                        }

                        foreach (var source in user.Fingerprints)
                        {
                            var target = delegateDB.Fingerprints.SingleOrDefault(fp => fp.Index == source.Index);
                            if (target == null)
                            {
                                delegateDB.Fingerprints.Add(new FingerprintData { Index = source.Index, Data = source.Data, UserId = source.UserId });
                            }
                            else
                            {
                                target.Data = source.Data;
                            }
                        }

                        // One save covers every in-place change; the picture and authority ends
                        // are then reloaded for the DelegateChangedInMeeting payload.
                        ctx.Context.SaveChanges();
                        delegateDB.PictureDataReference.LoadWithRetry(3);
                        foreach (var givenAuth in delegateDB.AuthorityGivens)
                        {
                            givenAuth.UserToReference.LoadWithRetry(3);
                            givenAuth.UserFromReference.LoadWithRetry(3);
                        }
                        foreach (var receivedAuth in delegateDB.AuthorityReceives)
                        {
                            receivedAuth.UserToReference.LoadWithRetry(3);
                            receivedAuth.UserFromReference.LoadWithRetry(3);
                        }
                        if (Processor.Data.IsMeetingRunning || Processor.Data.IsMeetingPrepared)
                        {
                            EventAggregatorUtility.GetInstance().Publish(new DelegateChangedInMeeting
                            {
                                OldUserId = delegateDB.Id,
                                NewUser = ctx.Context.DetachObjectGraph(delegateDB),
                            });
                        }
                    }
                    // Each group of the incoming user is sent to clients with its Users collection
                    // emptied; this clears Users on the caller's own Group objects.
                    var delegDB2 = user.Groups.ToList();
                    var grList = new List<Group>();
                    foreach (var g in delegDB2)
                    {
                        //remove Users
                        g.Users.Clear();
                        grList.Add(ctx.Context.DetachObjectGraph(g));
                    }

                    // DelegateEdited carries the stored row, which in the history branch is the
                    // retired one.
                    Processor.NotifyToClients.DelegateEdited(ctx.Context.DetachObjectGraph(delegateDB), grList);
                }

                // A fresh context, after the unit of work is disposed, collects the MeetingUser
                // ids now pointing at the resulting id. DelegateCopied is sent in both branches;
                // after an in-place edit old and new ids are equal.
                using (var context = new CoCoSEntities())
                {
                    int[] idsToBeLoaded = context.MeetingUserSet
                                            .Where(o => o.UserId == args.newDelegateId)
                                            .Select(o => o.Id).ToArray();
                    Processor.NotifyToClients.DelegateCopied(delegateId, args.newDelegateId, idsToBeLoaded);
                }

                result = new ProcessorResult(ProcessorState.Ok, args.newDelegateId);
                return result;
            }
            catch (Exception e)
            {
                logger.Error(e);
                return new ProcessorResult(ProcessorState.ExecutionError);
            }
        }

        /// <summary>
        /// Compares nameplate slots 1 to 4 by Order; where the stored and incoming bitmap differ,
        /// the stored one is removed and the incoming one, if any, is attached with that Order and
        /// the incoming user's Id. Example: stored slots 1 and 2, incoming slot 1 (same) and 3
        /// gives removal of 2 and addition of 3. Slots above 4 are ignored, and errors are only
        /// logged so EditDelegate carries on.
        /// </summary>
        private void UpdateUserNameplate(User dstUser, User srcUser)
        {
            try
            {
                NameplateBitmap curBitmap = null;
                NameplateBitmap secBitmap = null;
                for (var i = 1; i <= 4; i++)
                {
                    curBitmap = dstUser.NameplateBitmaps.FirstOrDefault(o => o.Order == i);
                    secBitmap = srcUser.NameplateBitmaps.FirstOrDefault(o => o.Order == i);
                    if (!CompareNameplateBitmap(curBitmap, secBitmap))
                    {
                        if (curBitmap != null)
                        {
                            dstUser.NameplateBitmaps.Remove(curBitmap);
                        }

                        if (secBitmap != null)
                        {
                            secBitmap.Order = i;
                            secBitmap.UserId = srcUser.Id;
                            dstUser.NameplateBitmaps.Add(secBitmap);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Asks the nameplate API client for the layout's details; true only when it returns an
        /// object. Any exception, such as an unreachable service, is logged and gives false, which
        /// makes AddDelegates blank the layout.
        /// </summary>
        public bool VerifyUserNameplateLayout(string nameplateId)
        {
            try
            {
                var api = new CoConServiceApiClient.Api.NameplatesApi();
                if (api.NameplatesGetNameplateLayoutDetails(nameplateId) != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Two bitmaps count as equal when both are null, or when Id, Order, BitmapPath and
        /// BitmapData.Equals all match; one null and one not counts as different. A null BitmapData
        /// on the first argument throws, and UpdateUserNameplate's catch absorbs that.
        /// </summary>
        private bool CompareNameplateBitmap(NameplateBitmap namePlate01, NameplateBitmap namePlate02)
        {
            if (namePlate01 == null && namePlate02 == null)
            {
                return true;
            }

            if (namePlate01 != null && namePlate02 == null)
            {
                return false;
            }

            if (namePlate01 == null && namePlate02 != null)
            {
                return false;
            }

            if (!namePlate01.Id.Equals(namePlate02.Id))
                return false;
            if (!namePlate01.Order.Equals(namePlate02.Order))
                return false;
            if (namePlate01.BitmapPath != namePlate02.BitmapPath)
                return false;
            if (!namePlate01.BitmapData.Equals(namePlate02.BitmapData))
                return false;
            return true;
        }

        /// <summary>
        /// Null or empty ids return false. Meeting participations in New or Editing meetings are
        /// removed first through UpateMeetingData, which saves in its own context. Then, per user,
        /// authorities both ways, non-template optional fields, badge behaviors and fingerprints
        /// are deleted, and the user is either retired or deleted with its MeetingUser rows. Ids
        /// with no user row are skipped and not reported.
        /// </summary>
        public bool RemoveDelegates(List<int> ids)
        {
            if (ids == null || ids.Count < 1)
            {
                return false;
            }

            try
            {
                UpateMeetingData(ids);
                var deletedDelegates = new List<int>();
                using (var ctx = new CoCoSEntities())
                {
                    // The includes load both ends of every authority together with their opposite
                    // collections, so the Remove calls below update both sides in memory.
                    foreach (var user in ctx.UserSet.Include("AuthorityGivens")
                        .Include("AuthorityGivens.UserFrom")
                        .Include("AuthorityGivens.UserFrom.AuthorityGivens")
                        .Include("AuthorityGivens.UserTo")
                        .Include("AuthorityGivens.UserTo.AuthorityReceives")
                        .Include("AuthorityReceives")
                        .Include("AuthorityReceives.UserFrom")
                        .Include("AuthorityReceives.UserFrom.AuthorityGivens")
                        .Include("AuthorityReceives.UserTo")
                        .Include("AuthorityReceives.UserTo.AuthorityReceives")
                        .Include("OptionalFields")
                        .Include("MeetingUsers")
                        .Include("MeetingUsers.Meeting")
                        .Include("LecturerAgendaItems")
                        .Where(s => ids.Contains(s.Id)).ToList())
                    {
                        // ToList copies the collection because the loop body removes from it.
                        foreach (var authority in user.AuthorityGivens.ToList())
                        {
                            authority.UserFrom.AuthorityGivens.Remove(authority);
                            authority.UserTo.AuthorityReceives.Remove(authority);
                            ctx.AuthoritySet.DeleteObject(authority);
                        }

                        foreach (var authority in user.AuthorityReceives.ToList())
                        {
                            authority.UserFrom.AuthorityGivens.Remove(authority);
                            authority.UserTo.AuthorityReceives.Remove(authority);
                            ctx.AuthoritySet.DeleteObject(authority);
                        }

                        // Template optional fields are only unlinked from the user; non-template
                        // ones are deleted.
                        foreach (var optionalField in user.OptionalFields.ToList())
                        {
                            if (!optionalField.IsTemplate)
                            {
                                ctx.OptionalFieldSet.DeleteObject(optionalField);
                            }
                            else
                            {
                                optionalField.User = null;
                            }
                        }
                        user.OptionalFields.Clear();

                        foreach (var userBadgeBehavior in ctx.UserBadgeBehaviorSet.Where(o => o.UserId == user.Id).ToList())
                        {
                            ctx.UserBadgeBehaviorSet.DeleteObject(userBadgeBehavior);
                        }

                        foreach (var fpTemplate in ctx.FingerprintDataSet.Where(o => o.UserId == user.Id).ToList()){
                            ctx.FingerprintDataSet.DeleteObject(fpTemplate);
                        }

                        // A user is kept but retired when it appears in any non-template meeting
                        // whose State is neither "New" nor "Editing", or lectures any agenda item.
                        // Example: one "Ended" meeting means retire; only "New" meetings means
                        // delete.
                        var isAnyUserInMeeting = user.MeetingUsers.Any(s => s.Meeting != null && !s.Meeting.IsTemplateMeeting && s.Meeting.State != "New" && s.Meeting.State != "Editing");
                        var isAnyUserInAgenda = user.LecturerAgendaItems.Count > 0;
                        if (isAnyUserInMeeting || isAnyUserInAgenda)
                        {
                            // Retirement blanks UserId and BadgeNumber (BackupBadgeNumber stays)
                            // and stamps ActiveUntil; retired and deleted users both end up in
                            // deletedDelegates.
                            user.UserId = Guid.Empty;
                            user.ActiveUntil = DateTime.Now;
                            user.BadgeNumber = string.Empty;
                            deletedDelegates.Add(user.Id);
                        }
                        else
                        {
                            if (user.MeetingUsers.Count > 0)
                            {
                                foreach (var mu in user.MeetingUsers.ToList()) {
                                    ctx.MeetingUserSet.DeleteObject(mu);
                                }
                            }
                            ctx.UserSet.DeleteObject(user);
                            deletedDelegates.Add(user.Id);
                        }
                    }
                    // One save covers the whole batch; DelegatesDeleted is published before the
                    // context closes and clients are notified after.
                    ctx.SaveChanges();
                    EventAggregatorUtility.GetInstance().Publish(new DelegatesDeleted{ Ids = deletedDelegates });
                }

                Processor.NotifyToClients.DelegatesRemoved(deletedDelegates);
                return true;
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while removing delegate");
                return false;
            }
        }

        /// <summary>
        /// For every meeting in New or Editing and every given user id, removes that user's
        /// MeetingUser from each of its meeting groups, deletes any meeting group left empty, and
        /// then deletes the MeetingUser. Saves once per meeting. Errors are logged and swallowed,
        /// so RemoveDelegates continues either way.
        /// </summary>
        private void UpateMeetingData(List<int> userIds)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    foreach (var meeting in ctx
                        .MeetingSet.Where(x => x.State == "New" || x.State == "Editing").ToList())
                    {
                        foreach (var userId in userIds)
                        {
                            // Unknown user ids and users not taking part in this meeting are
                            // skipped.
                            var user = ctx.UserSet.FirstOrDefault(x => x.Id == userId);
                            if (user == null) continue;

                            var md = ctx.MeetingUserSet.Include("User")
                                .Include("User.Groups")
                                .Include("MeetingGroups")
                                .Where(x => x.MeetingId == meeting.Id)
                                .FirstOrDefault(x => x.User.Id == userId);

                            if (md == null) continue;
                            var mgIdList = md.MeetingGroups.Select(y => y.Id).ToList();

                            
                            // The meeting's MeetingGroups are loaded so the Remove below acts on a
                            // loaded collection.
                            meeting.MeetingGroups.LoadWithRetry(3);
                            foreach (var mgId in mgIdList)
                            {
                                var mg = ctx.MeetingGroupSet.Include("MeetingUsers")
                                    .FirstOrDefault(y => y.Id == mgId);
                                if (mg == null) continue;

                                mg.MeetingUsers.Remove(md);
                                // A meeting group with no participants left is removed and
                                // deleted. Example: a meeting group whose only member was this
                                // delegate disappears from the meeting.
                                if (mg.MeetingUsers.Count == 0)
                                {
                                    meeting.MeetingGroups.Remove(mg);
                                    ctx.MeetingGroupSet.DeleteObject(mg);
                                    EventAggregatorUtility.GetInstance().Publish(new MeetingGroupRemoved{Id = mg.Id});
                                    // The speech-time settings update runs on a background task
                                    // that is not awaited, capturing mg.
                                    Task.Factory.StartNew(() =>
                                    {
                                        Processor.Data.Dealer.TimerManager.ApplySpeechTimeSettingsMeetingGroupRemoved(mg.GroupId);
                                    });
                                }
                            }
                            ctx.MeetingUserSet.DeleteObject(md);
                        }
                        ctx.SaveChanges();
                    }
                }


            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }


        /// <summary>
        /// Saves the new password as given, then, if a meeting is active, looks up this delegate's
        /// MeetingUser and the first unit of its seat. Those ids stay 0 when any step finds
        /// nothing. Login data, the connected system and clients are then told. Returns false for
        /// an unknown delegate or on failure.
        /// </summary>
        public bool ChangeDelegatePassword(int delegateId, string password)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ContextOptions.LazyLoadingEnabled = false;
                    var result = ctx.UserSet.FirstOrDefault(y => y.Id == delegateId);
                    if (result != null)
                    {
                        result.Password = password;
                        ctx.SaveChanges();
                        var meetingUserId = 0;
                        var meetingUnitId = 0;
                        if (Processor.Data.ActiveMeetingId > 0)
                        {
                            var mu = ctx.MeetingUserSet.FirstOrDefault(y =>
                                y.MeetingId == Processor.Data.ActiveMeetingId && y.UserId == delegateId);
                            if (mu != null)
                            {
                                meetingUserId = mu.Id;
                                mu.SeatReference.LoadWithRetry(3);
                                if (mu.Seat != null)
                                {
                                    mu.Seat.Units.LoadWithRetry(3);
                                    if (mu.Seat.Units != null && mu.Seat.Units.Count > 0)
                                    {
                                        // When a seat has several units, only the first one is
                                        // reported.
                                        var unit = mu.Seat.Units.FirstOrDefault();
                                        if (unit != null) meetingUnitId = unit.SystemUnitId;
                                    }
                                }
                            }
                        }
                        // The connected system receives the meeting user id and unit id found
                        // above, 0 for each one not found.
                        Processor.LoginData.UpdateUserPasswordInActiveMeetingUsers(delegateId, password);
                        ((ISetMultiCosControl)Processor.NotifyToSystem).NotifyEditedDelegateToCd(meetingUserId, password, meetingUnitId);
                        Processor.NotifyToClients.PasswordChanged(delegateId, password);
                        return true;
                    }

                    return false;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "ChangeDelegatePassword Failed.");
                return false;
            }
        }

        /// <summary>
        /// Same logic as AnyUserInActiveMeeting, applied to meeting groups: false when nothing is
        /// running or none of the group ids is in the running meeting, true on any failure.
        /// </summary>
        public bool AnyGroupInActiveMeeting(List<int> groupIds)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    var activeMeeting = ctx.MeetingSet.SingleOrDefault(x => x.State == "Running");
                    if (activeMeeting == null)
                    {
                        return false;
                    }

                    var actMeeGroups = ctx.MeetingGroupSet.Include("Meeting").Include("Group").Where(x => x.Meeting.Id == activeMeeting.Id);
                    if (!actMeeGroups.Any())
                    {
                        return false;
                    }
                    return actMeeGroups.FirstOrDefault(x => groupIds.Contains(x.Group.Id)) != null;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "AnyGroupInActiveMeeting: ");
                return true;
            }
        }

        /// <summary>
        /// Runs the repository query with the meeting-and-group specification and returns its
        /// result; a failure is logged and returns null.
        /// </summary>
        public MeetingGroup GetMeetingGroup(int meetingId, int groupId)
        {
            try
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    var repo = new MeetingGroupRepository(unitOfWork);
                    return repo.Query(new MeetingGroupByMeetingIdAndGroupIdIncludeSpeechTimeSettings(meetingId, groupId));
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "GetMeetingGroup: ");
            }
            return null;
        }

        /// <summary>
        /// Returns current groups sorted by Name with members loaded; retired members are removed
        /// from the in-memory Users collections only. Nothing is saved, so their database links
        /// stay.
        /// </summary>
        public List<Group> GetAllGroups()
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    var result = ctx.GroupSet.Include(x => x.Users).Where(x => x.ActiveUntil == null).OrderBy(g => g.Name).ToList();

                    // Don't return delegates that are deleted
                    foreach (var group in result)
                    {
                        if (group.Users != null)
                        {
                            foreach (var user in group.Users.Where(x => x.ActiveUntil != null).ToList())
                            {
                                group.Users.Remove(user);
                            }
                        }
                    }

                    return result;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Could not get groups list");
                return new List<Group>();
            }
        }

        /// <summary>
        /// Returns the meeting groups of one meeting with Meeting included, through
        /// DetachObjectGraph; an empty list on failure.
        /// </summary>
        public List<MeetingGroup> GetAllMeetingGroupsInMeeting(int meetingId)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    var res = ctx.MeetingGroupSet.Include(i => i.Meeting).Where(x => x.Meeting.Id == meetingId).ToList();
                    return ctx.DetachObjectGraph(res);
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                return new List<MeetingGroup>();
            }
        }

        /// <summary>
        /// Loads every group and every user, then for each id unlinks all members and either
        /// retires the group (when used in a non-template meeting past "New" and "Editing") or
        /// deletes its meeting groups and the group. Unknown ids are skipped, yet the whole list as
        /// given goes into GroupsDeleted and the client notification.
        /// </summary>
        public bool RemoveGroups(List<int> ids)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    var groups = ctx.GroupSet.Include("Users").Include("MeetingGroups").Include("MeetingGroups.Meeting").ToList();
                    var users = ctx.UserSet.Include(x => x.Groups).ToList();

                    foreach (var id in ids)
                    {
                        var group = groups.Where(x => x.Id == id).FirstOrDefault();

                        if (group != null)
                        {
                            var groupUsers = users.Where(x => x.Groups.Any(y => y.Id == group.Id)).ToList();
                            foreach (var user in groupUsers)
                            {
                                user.Groups.Remove(group);
                            }
                            if (group.Users != null)
                            {
                                group.Users.Clear();
                            }
                            
                            if (group.MeetingGroups.Any(s => s.Meeting != null && !s.Meeting.IsTemplateMeeting && s.Meeting.State != "New" && s.Meeting.State != "Editing"))
                            {
                                group.ActiveUntil = DateTime.Now;
                            }
                            else
                            {
                                if (group.MeetingGroups.Count > 0)
                                {
                                    foreach (var mg in group.MeetingGroups.ToList()) {
                                        ctx.MeetingGroupSet.DeleteObject(mg);
                                    }
                                }
                                ctx.GroupSet.DeleteObject(group);
                            }
                        }
                    }
                    ctx.SaveChanges();
                    EventAggregatorUtility.GetInstance().Publish(new GroupsDeleted{ Ids = ids });
                    Processor.NotifyToClients.GroupsRemoved(ids);
                }
                return true;
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while removing groupToEdit");
                return false;
            }
        }

        /// <summary>
        /// Inserts a group together with its members. Members whose UserId matches an existing row
        /// are swapped for that row, so they are linked, not duplicated; the others stay in
        /// group.Users and are inserted as new users with the group. Example: members A (UserId in
        /// the database) and B (not) give a link to A and a new row for B. Returns the group with
        /// its new Id, or null on failure.
        /// </summary>
        public Group AddGroup(Group group)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ContextOptions.LazyLoadingEnabled = false;
                    ctx.ContextOptions.ProxyCreationEnabled = false;

                    group.ActiveFrom = DateTime.Now;
                    var newUsers = new List<User>();
                    foreach (var user in group.Users)
                    {
                        CheckVotingRight(user);
                        user.ActiveFrom = DateTime.Now;
                        // check if user exists in the database using UserId
                        var userId = user.UserId;
                        var usersInDb = ctx.UserSet.FirstOrDefault(x => x.UserId == userId);
                        if (usersInDb != null)
                        {
                            newUsers.Add(usersInDb);
                        }
                    }

                    // Matched incoming instances are removed before AddObject so they are not
                    // inserted as new rows.
                    foreach (var user in newUsers)
                    {
                        group.Users.Remove(group.Users.FirstOrDefault(x => x.UserId == user.UserId));
                    }

                    // Add group
                    ctx.GroupSet.AddObject(group);
                    // Create reference for all users
                    foreach (var user in newUsers)
                    {
                        // The existing rows are linked after the group is added to the context.
                        group.Users.Add(user);
                    }

                    ctx.SaveChanges();
                    Processor.NotifyToClients.GroupAdded(group.Id);
                }
                
                return group;
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while creating a groupToEdit");
                return null;
            }
        }

        /// <summary>
        /// First throws for an unknown Id, which ends in the catch and false. A group never used in
        /// an "ENDED" meeting is updated in place. Otherwise the old group is retired and emptied,
        /// a copy is inserted through AddGroup, and meeting groups of template, New, Editing and
        /// Paused meetings are re-pointed to it. GroupEdited is sent with the old id in both cases.
        /// </summary>
        public bool EditGroup(Group groupToEdit)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ContextOptions.LazyLoadingEnabled = false;
                    var oldGroup = ctx.GroupSet.Include("MeetingGroups.Meeting").Include("Users").First(g => g.Id == groupToEdit.Id);
                    Group newGroup = null;
                    // State is upper-cased here, so this check ignores case, unlike the exact
                    // "Ended" comparisons elsewhere.
                    if (!oldGroup.MeetingGroups.Any(o => o.Meeting != null && o.Meeting.State.ToUpper() == "ENDED"))
                    {
                        oldGroup.Name = groupToEdit.Name;
                        oldGroup.Color = groupToEdit.Color;
                        oldGroup.ActiveFrom = groupToEdit.ActiveFrom;
                        oldGroup.ActiveUntil = groupToEdit.ActiveUntil;
                        oldGroup.VotingRight = groupToEdit.VotingRight;
                        oldGroup.VotingWeight = groupToEdit.VotingWeight;
                        ctx.SaveChanges();
                    }
                    else
                    {
                        var previousActiveUntil = oldGroup.ActiveUntil;
                        oldGroup.ActiveUntil = DateTime.Now;

                        // prevent double add group
                        var previousUsers = ctx.UserSet.Include("Groups").Where(x => x.Groups.Any(y => y.Id == oldGroup.Id)).ToList();
                        foreach (var user in previousUsers)
                        {
                            user.Groups.Remove(oldGroup);
                        }
                        oldGroup.Users.Clear();
                        ctx.SaveChanges();

                        // AddGroup works in its own context and gives groupToEdit its new Id; on
                        // failure the old group's ActiveUntil and memberships are restored and
                        // false is returned.
                        if (AddGroup(groupToEdit) == null)
                        {
                            oldGroup.ActiveUntil = previousActiveUntil;
                            foreach (var user in previousUsers)
                            {
                                user.Groups.Add(oldGroup);
                            }
                            ctx.SaveChanges();
                            return false;
                        }
                        newGroup = groupToEdit;

                        //Detach object from meeting component
                        const string updateMeetingGroupMySql = "UPDATE dbo.MeetingGroupSet SET GroupId = {0}, Group_Id= {0} WHERE Id = {1}";
                        foreach (var meetingGroup in oldGroup.MeetingGroups.Where(o => o.Meeting.IsTemplateMeeting
                                                                                       || o.Meeting.State == "New" || o.Meeting.State == "Editing" || o.Meeting.State == "Paused"))
                        {
                            // The direct store command sets both group columns of each matching
                            // meeting group to the copy's id.
                            ctx.ExecuteStoreCommand(updateMeetingGroupMySql, groupToEdit.Id, meetingGroup.Id);
                        }

                        EventAggregatorUtility.GetInstance().Publish(new GroupCopied { OldId = oldGroup.Id, NewId = newGroup.Id });
                        //Detach object from meeting component - end
                    }

                    Processor.NotifyToClients.GroupEdited(oldGroup.Id);
                    
                }

                return true;
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while editing groupToEdit");
                return false;
            }
        }


        /// <summary>
        /// For every meeting not "Ended", each given delegate that takes part in it is put into
        /// that meeting's meeting group for groupId; a missing meeting group is first created with
        /// a copy of the meeting's GroupSpeechTimeSettings. Delegates not in a meeting are skipped,
        /// and no try/catch is present, so errors reach the caller.
        /// </summary>
        public void AddMeetingDelegateToMeetingGroup(List<User> delegates, int groupId)
        {
            using (var ctx = new CoCoSEntities())
            {
                var delegateIds = delegates.Select(d => d.Id).ToList();
                var delegatesFromDb = ctx.UserSet.Where(x => delegateIds.Contains(x.Id)).ToList();

                foreach (var meetingInDb in ctx.MeetingSet.Include(m => m.MeetingUsers).Include(m => m.MeetingGroups).Include(m=>m.GroupSpeechTimeSettings)
                    .Where(x => x.State != "Ended").ToList())
                {
                    // SingleOrDefault throws if a meeting holds two meeting groups for the same
                    // group.
                    var meetingGroupInDb =
                        meetingInDb.MeetingGroups.SingleOrDefault(mg => mg.GroupId == groupId);

                    foreach (var @delegate in delegates)
                    {
                        var meetingUserInDb =
                            meetingInDb.MeetingUsers.SingleOrDefault(o => o.UserId == @delegate.Id);
                        if (meetingUserInDb != null)
                        {
                            if (meetingGroupInDb == null)
                            {
                                var groupInDb = ctx.GroupSet.SingleOrDefault(g => g.Id == groupId);
                                if (groupInDb != null)
                                {
                                    meetingGroupInDb = new MeetingGroup
                                    {
                                        GroupId = groupId,
                                        Group = groupInDb,
                                        Meeting = meetingInDb,
                                        GroupSpeechTimeSettings = meetingInDb.GroupSpeechTimeSettings.CopyThisInstance()
                                    };

                                    meetingInDb.MeetingGroups.Add(meetingGroupInDb);
                                    ctx.SaveChanges();
                                }
                            }

                            // Membership is loaded and checked first, so a delegate already in the
                            // meeting group is not added twice.
                            meetingGroupInDb.MeetingUsers.Load();
                            if (meetingGroupInDb.MeetingUsers.All(md => md.UserId != @delegate.Id))
                            {
                                meetingGroupInDb.MeetingUsers.Add(meetingUserInDb);
                                ctx.SaveChanges();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For every meeting not "Ended", deletes the join rows between each given user's
        /// MeetingUser and the meeting group for groupId, using direct store commands. Meetings
        /// without such a meeting group are left alone, and no try/catch is present.
        /// </summary>
        public void RemoveMeetingDelegateFromMeetingGroup(List<int> users, int groupId)
        {
            using (var ctx = new CoCoSEntities())
            {
                var alUsers = new List<User>();

                foreach (var id in users)
                {
                    alUsers.Add(ctx.UserSet.SingleOrDefault(x => x.Id == id));
                }

                var meetingGroups = ctx.MeetingGroupSet.Where(x => x.GroupId == groupId).ToList();
                var openMeetings = ctx.MeetingSet.Where(x => x.State != "Ended").ToList();
                var userMds = new List<List<MeetingUser>>();

                foreach (var list in alUsers)
                {
                    userMds.Add(ctx.MeetingUserSet.Where(x => x.UserId == list.Id).ToList());
                }

                foreach (var om in openMeetings)
                {
                    var idToRemove = 0;
                    // When several meeting groups of the group belong to this meeting, the last
                    // one found is used.
                    foreach (var meetingGroup in meetingGroups)
                    {
                        if (meetingGroup.Meeting != null && meetingGroup.Meeting.Id == om.Id)
                        {
                            idToRemove = meetingGroup.Id;
                        }
                    }

                    foreach (var userMdsList in userMds)
                    {
                        foreach (var umd in userMdsList)
                        {
                            if (umd.MeetingId == om.Id)
                            {
                                if (idToRemove == 0)
                                {
                                    // No meeting group in this meeting, so the scan of this user's
                                    // participations stops; break leaves only the inner loop.
                                    break;
                                }

                                const string removeFromDb = "delete from [Dalvator_CoCoS].[dbo].[MeetingUserMeetingGroup] where MeetingUsers_Id={0} and MeetingGroups_Id={1}";
                                ctx.ExecuteStoreCommand(removeFromDb, umd.Id, idToRemove);
                            }
                        }
                    }
                }
                // The deletions were already run by the store commands; this save has no tracked
                // changes of its own from this method.
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Each incoming user is matched by UserId among current users; matches not yet members are
        /// linked on both sides, while users with no match get their groups cleared and are
        /// inserted as new members. An unknown group id does nothing, sends nothing and still
        /// returns true.
        /// </summary>
        public bool AddUsersToGroup(List<User> users, int groupId)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ContextOptions.LazyLoadingEnabled = false;
                    var groupToEdit = ctx.GroupSet.FirstOrDefault(x => x.Id == groupId);
                    var newUsers = new List<User>();
                    if (groupToEdit != null)
                    {
                        groupToEdit.Users.LoadWithRetry(3);
                        foreach (var user in users)
                        {
                            var tempUser = ctx.UserSet.FirstOrDefault(x => x.UserId == user.UserId && x.ActiveUntil == null);

                            if (tempUser != null)
                            {
                                if (!groupToEdit.Users.Any(usr => usr.Id == tempUser.Id))
                                {
                                    groupToEdit.Users.Add(tempUser);
                                    tempUser.Groups.Add(groupToEdit);
                                    newUsers.Add(tempUser);
                                }
                            }
                            else
                            {
                                logger.Warn("Could not add user " + user.FirstName + " " + user.Name + ": not found in the database, adding new user!");
                                user.Groups.Clear();
                                groupToEdit.Users.Add(user);
                                newUsers.Add(user);
                            }
                        }

                        // One save for all links and inserts; the new and linked users are then
                        // detached, ignoring detach errors, and sent to clients.
                        ctx.SaveChanges();

                        foreach (var nUser in newUsers)
                        {
                            try
                            {
                                ctx.DetachObjectGraph(nUser);
                            }
                            catch (Exception)
                            {
                            }
                        }

                        Processor.NotifyToClients.UsersAddedToGroup(newUsers, groupId);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while adding users to a groupToEdit");
                return false;
            }
        }

        /// <summary>
        /// Lazy loading is on so groupToEdit.Users loads on first access. Ids that are not members
        /// are logged and skipped, yet the notification lists every id as given. An unknown group
        /// id does nothing and still returns true.
        /// </summary>
        public bool RemoveUsersFromGroup(List<int> users, int groupId)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ContextOptions.LazyLoadingEnabled = true;
                    var groupToEdit = ctx.GroupSet.SingleOrDefault(x => x.Id == groupId);
                    if (groupToEdit != null)
                    {
                        foreach (var id in users)
                        {
                            var tempUser = groupToEdit.Users.SingleOrDefault(x => x.Id == id);
                            if (tempUser != null)
                            {
                                // The user's Groups are loaded before both sides of the link are
                                // removed.
                                tempUser.Groups.Load();
                                groupToEdit.Users.Remove(tempUser);
                                tempUser.Groups.Remove(groupToEdit);
                            }
                            else
                            {
                                logger.Warn("Could not remove user with id " + id + ": not found in the groupToEdit!");
                            }
                        }
                        ctx.SaveChanges();

                        Processor.NotifyToClients.UsersRemovedFromGroup(users, groupId);
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while adding users to a groupToEdit");
                return false;
            }
        }

        /// <summary>
        /// Creates the template field for this Index if none exists, then adds a new non-template
        /// field with that Index and Key to every user, retired ones included. Each call adds one
        /// more per-user field even when one with that Index already exists.
        /// </summary>
        public bool AddOptionalField(OptionalField optional)
        {
            try
            {
                if (optional == null)
                    return false;
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ContextOptions.LazyLoadingEnabled = false;
                    var templateOptionalField = ctx.OptionalFieldSet.FirstOrDefault(y => y.Index == optional.Index && y.IsTemplate);
                    if (templateOptionalField == null)
                    {
                        var newTemplate = new OptionalField()
                        {
                            Index = optional.Index,
                            IsTemplate = true,
                            Key = optional.Key,
                        };
                        ctx.OptionalFieldSet.AddObject(newTemplate);
                    }
                    ctx.SaveChanges();
                    foreach (var delegateObj in ctx.UserSet.ToList())
                    {
                        delegateObj.OptionalFields.LoadWithRetry(3);
                        var uOptionField = new OptionalField()
                        {
                            Index = optional.Index,
                            IsTemplate = false,
                            Key = optional.Key,
                        };
                        delegateObj.OptionalFields.Add(uOptionField);
                    }
                    ctx.SaveChanges();
                }                
                return true;
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return false;
            }
        }

        /// <summary>
        /// Renames the Key of the template and of the first per-user field with this Index on every
        /// user; values stay unchanged. An Index with no rows changes nothing and still returns
        /// true.
        /// </summary>
        public bool EditOptionField(OptionalField optional)
        {
            try
            {
                if (optional == null)
                    return false;
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ContextOptions.LazyLoadingEnabled = false;
                    var templateOptionalField = ctx.OptionalFieldSet.FirstOrDefault(y => y.Index == optional.Index && y.IsTemplate);
                    if (templateOptionalField != null)
                    {
                        templateOptionalField.Key = optional.Key;
                    }
                    foreach (var delegateObj in ctx.UserSet.ToList())
                    {
                        delegateObj.OptionalFields.LoadWithRetry(3);
                        var uOptionField = delegateObj.OptionalFields.FirstOrDefault(y => y.Index == optional.Index);
                        if (uOptionField != null)
                        {
                            uOptionField.Key = optional.Key;
                        }
                    }
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return false;
            }
        }

         /// <summary>
         /// Deletes every optional field with this Index, template and per-user alike, in one save.
         /// </summary>
         public bool RemoveOptionField(OptionalField optional)
        {
            try
            {
                if (optional == null)
                    return false;
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ContextOptions.LazyLoadingEnabled = false;
                    foreach (var uOptionField in ctx.OptionalFieldSet.Where(y => y.Index == optional.Index))
                    {
                        ctx.OptionalFieldSet.DeleteObject(uOptionField);
                    }
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return false;
            }          
        }

        /// <summary>
        /// Deletes every optional field row, template and per-user alike.
        /// </summary>
        public bool ClearAllOptionFields()
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ContextOptions.LazyLoadingEnabled = false;
                    var optionalFieldList = ctx.OptionalFieldSet.ToList();
                    foreach (var delegateObj in optionalFieldList)
                    {
                        ctx.DeleteObject(delegateObj);
                    }
                    ctx.SaveChanges();
                }
                return true;
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return false;
            }          
        }

        /// <summary>
        /// Returns only template fields, the list of defined keys; unlike most readers here,
        /// failure returns null instead of an empty list.
        /// </summary>
        public List<OptionalField> GetOptionalFields()
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ContextOptions.LazyLoadingEnabled = false;
                    var templateOptionalFields =
                        ctx.OptionalFieldSet.Where(y => y.IsTemplate).ToList();
                    return templateOptionalFields;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return null;
            }
        }

        /// <summary>
        /// Return codes: 0 when both removals succeed, 1 when a meeting is activated or either
        /// removal reports false, -1 on an exception. RemoveGroups is skipped when RemoveDelegates
        /// fails. With no current delegates the empty id list makes RemoveDelegates return false,
        /// so the result is 1 and groups are not removed.
        /// </summary>
        public int ClearAllDelegatesAndGroups()
        {
            try
            {
                if (Processor.Data.ConferenceState == SolnoRia.ConferenceStatus.MeetingActivated)
                    return 1;

                var usersToBeRemoved = new List<int>();
                var groupsToBeRemoved = new List<int>();
                using (var ctx = new CoCoSEntities())
                {
                    usersToBeRemoved.AddRange(ctx.UserSet.Where(x => x.ActiveUntil == null).Select(x => x.Id));
                    groupsToBeRemoved.AddRange(ctx.GroupSet.Where(x => x.ActiveUntil == null).Select(x => x.Id));
                }

                if (RemoveDelegates(usersToBeRemoved) && RemoveGroups(groupsToBeRemoved))
                {
                    return 0;
                }
                return 1;
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return -1;
            }
        }

        /// <summary>
        /// Reads the XML file, blanks badge numbers that exactly match a current delegate's badge
        /// (case-sensitive, in memory), then imports groups and ungrouped delegates. Returns the
        /// ungrouped delegate list only, or an empty list on failure. If GetAllDelegates fails it
        /// returns an empty list, so no clashes are found.
        /// </summary>
        public List<User> ImportDelegatesFromFile(string filePath)
        {
            try
            {
                var oldDelegateList = GetAllDelegates();
                var groups = new List<Group>();
                var delegates = new List<User>();

                LoadDelegateList(filePath, out groups, out delegates);

                logger.Debug("loaded delegate from xml file");

                foreach (var user in delegates)
                {
                    if (user.BadgeNumber != null && oldDelegateList.FirstOrDefault(x => x.BadgeNumber == user.BadgeNumber) != null)
                    {
                        user.BadgeNumber = "";
                    }
                }

                foreach (var group in groups)
                {
                    foreach (var user in group.Users)
                    {
                        if (user.BadgeNumber != null && (oldDelegateList.FirstOrDefault(x => x.BadgeNumber == user.BadgeNumber) != null))
                        {
                            user.BadgeNumber = "";
                        }
                    }
                }

                ImportDelegates(delegates, groups);

                return delegates;
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return new List<User>();
            }
        }

        /// <summary>
        /// Writes the current groups and delegates as XML: a delegatemanagement root holding a
        /// groups element and a delegates element, each wrapping one DataContractSerializer list.
        /// Group members are also current delegates, so each appears twice in the file. There is no
        /// try/catch, so errors reach the caller.
        /// </summary>
        public void SaveDelegateList(string filename)
        {
            var groups = GetAllGroups();
            var delegates = GetAllDelegates();

            // clean unused relation
            foreach (Group g in groups)
            {
                // Authority and lecturer collections are replaced by empty ones on the loaded
                // objects before serializing, so those relations are not written; nothing is saved
                // back.
                foreach (User u in g.Users)
                {
                    u.AuthorityGivens = new EntityCollection<Authority>();
                    u.AuthorityReceives = new EntityCollection<Authority>();
                    u.LecturerAgendaItems = new EntityCollection<LecturerAgendaItem>();
                }
            }

            foreach (User u in delegates)
            {
                u.AuthorityGivens = new EntityCollection<Authority>();
                u.AuthorityReceives = new EntityCollection<Authority>();
                u.LecturerAgendaItems = new EntityCollection<LecturerAgendaItem>();
            }

            StringBuilder sb = new StringBuilder();

            sb.Append("<?xml version='1.0' encoding='utf-8' ?>");
            sb.Append("<delegatemanagement>");
            //Create XML with groups
            sb.Append("<groups>");

            DataContractSerializer ds = new DataContractSerializer(typeof(List<Group>));
            // OmitXmlDeclaration keeps each inner writer from adding a second declaration inside
            // the document already started by hand.
            XmlWriterSettings settings = new XmlWriterSettings()
            {
                Indent = true,
                OmitXmlDeclaration = true
            };
            // Each XmlWriter writes into the same StringBuilder; closing it flushes its output
            // before the next closing tag is appended, so this order matters.
            XmlWriter writer = XmlWriter.Create(sb, settings);
            ds.WriteObject(writer, groups);
            writer.Close();

            sb.Append("</groups>");
            //Create XML with delegates
            sb.Append("<delegates>");

            DataContractSerializer ds2 = new DataContractSerializer(typeof(List<User>));
            writer = XmlWriter.Create(sb, settings);
            ds2.WriteObject(writer, delegates);
            writer.Close();

            sb.Append("</delegates>");
            sb.Append("</delegatemanagement>");
            // FileMode.Create overwrites an existing file; Encoding.UTF8.GetBytes writes no byte
            // order mark, matching the utf-8 declaration text.
            FileStream file = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite);
            byte[] bytes = Encoding.UTF8.GetBytes(sb.ToString());
            file.Write(bytes, 0, bytes.Length);
            file.Flush();
            file.Close();
            file.Dispose();
        }

        /// <summary>
        /// Reverse of SaveDelegateList: deserializes the first child node of the groups and of the
        /// delegates element. An empty element gives an empty list; a missing element throws on
        /// FirstNode, which ImportDelegatesFromFile catches.
        /// </summary>
        private void LoadDelegateList(string filename, out List<Group> groups, out List<User> delegates)
        {
            XDocument doc = new XDocument();
            XDocument xmlDoc = XDocument.Load(filename);
            var groupsElement = xmlDoc.Descendants("delegatemanagement").Descendants("groups").FirstOrDefault();
            XNode node = groupsElement.FirstNode;

            DataContractSerializer des = new DataContractSerializer(typeof(List<Group>));
            if (node != null)
            {
                XmlReader reader = node.CreateReader();
                groups = (List<Group>)des.ReadObject(reader);
            }
            else
            {
                groups = null;
            }

            node = xmlDoc.Descendants("delegatemanagement").Descendants("delegates").FirstOrDefault().FirstNode;

            des = new DataContractSerializer(typeof(List<User>));
            if (node != null)
            {
                XmlReader reader = node.CreateReader();
                delegates = (List<User>)des.ReadObject(reader);
            }
            else
            {
                delegates = null;
            }

            if (groups == null)
            {
                groups = new List<Group>();
            }
            if (delegates == null)
            {
                delegates = new List<User>();
            }
            // clean unused relation
            foreach (Group g in groups.ToList())
            {
                if (string.IsNullOrWhiteSpace(g.Name))
                {
                    // A group with a blank name is dropped and its members join the ungrouped
                    // delegate list; the rest of the loop still runs for that group.
                    groups.Remove(g);
                    // import users with no group to Ungrouped group
                    delegates.AddRange(g.Users);
                }

                foreach (User u in g.Users)
                {
                    u.AuthorityGivens = new EntityCollection<Authority>();
                    u.AuthorityReceives = new EntityCollection<Authority>();
                }
                // Colors shorter than 8 characters get "FF" inserted after the first character.
                // Example: "#112233" becomes "#FF112233".
                if (g.Color.Length < 8)
                {
                    g.Color = g.Color.Insert(1, "FF");
                }
            }

            // Authorities are cleared on the ungrouped delegates too, since they are re-attached
            // by id during insert.
            foreach (User u in delegates)
            {
                u.AuthorityGivens = new EntityCollection<Authority>();
                u.AuthorityReceives = new EntityCollection<Authority>();
            }
        }

        /// <summary>
        /// For each imported group, GetAllGroups is queried again and a current group with the same
        /// name takes the members through AddUsersToGroup; an unknown name becomes a new group
        /// through AddGroup. Ungrouped delegates are then bulk inserted with AddDelegates. None of
        /// these calls' results are checked.
        /// </summary>
        private void ImportDelegates(List<User> delegates, List<Group> groups)
        {
            logger.Trace("Checking new groups...");


            // works when importing single group with multiple users
            // needs to be in database directly if you want to import group with one user
            foreach (var impGroup in groups)
            {
                var existingGroup = GetAllGroups().FirstOrDefault(x => x.Name == impGroup.Name);
                if (existingGroup != null)
                {
                    var tempUt = new EntityCollection<User>();
                    if (impGroup.Users != null && impGroup.Users.Count > 0)
                    {
                        var users = impGroup.Users.ToList();
                        foreach (var u in users)
                        {
                            // Members are rebuilt as fresh User objects holding only the listed
                            // fields, so Id stays 0 and no relations, picture, fingerprints,
                            // middle name or optional fields come along. AddUsersToGroup links one
                            // to an existing row when its UserId matches a current user.
                            var tempU = new User
                            {
                                Name = u.Name,
                                FirstName = u.FirstName,
                                Title = u.Title,
                                BadgeNumber = u.BadgeNumber,
                                UserName = u.UserName,
                                Password = u.Password,
                                Street = u.Street,
                                StreetNumber = u.StreetNumber,
                                City = u.City,
                                PostCode = u.PostCode,
                                Country = u.Country,
                                District = u.District,
                                BirthDate = u.BirthDate,
                                Email = u.Email,
                                PhoneNumber = u.PhoneNumber,
                                Biography = u.Biography,
                                HaveVotingRight = u.HaveVotingRight,
                                VotingWeight = u.VotingWeight,
                                UserId = u.UserId,
                                PinId = u.PinId
                            };
                            tempUt.Add(tempU);
                        }

                        AddUsersToGroup(tempUt.ToList(), existingGroup.Id);
                    }
                }
                else
                {
                    var tempUt = new EntityCollection<User>();
                    if (impGroup.Users != null && impGroup.Users.Count > 0)
                    {
                        var users = impGroup.Users.ToList();
                        foreach (var u in users)
                        {
                            var tempU = new User
                            {
                                Name = u.Name,
                                FirstName = u.FirstName,
                                Title = u.Title,
                                BadgeNumber = u.BadgeNumber,
                                UserName = u.UserName,
                                Password = u.Password,
                                Street = u.Street,
                                StreetNumber = u.StreetNumber,
                                City = u.City,
                                PostCode = u.PostCode,
                                Country = u.Country,
                                District = u.District,
                                BirthDate = u.BirthDate,
                                Email = u.Email,
                                PhoneNumber = u.PhoneNumber,
                                Biography = u.Biography,
                                HaveVotingRight = u.HaveVotingRight,
                                VotingWeight = u.VotingWeight,
                                UserId = u.UserId,
                                PinId = u.PinId
                            };
                            tempUt.Add(tempU);
                        }
                    }

                    // The new group is built the same way from the imported one, with the rebuilt
                    // members, and AddGroup links or inserts them by UserId.
                    var tempGroup = new Group
                    {
                        Color = impGroup.Color,
                        ActiveFrom = impGroup.ActiveFrom,
                        ActiveUntil = impGroup.ActiveUntil,
                        VotingRight = impGroup.VotingRight,
                        VotingWeight = impGroup.VotingWeight,
                        Users = tempUt,
                        Name = impGroup.Name,
                    };
                    AddGroup(tempGroup);
                }
            }

            // First reset id and UserId so EF will import it as new records	
            foreach (User u in delegates)
            {
                // Clearing the key and UserId makes each object insert as a new row; AddDelegates
                // then gives each a fresh UserId anyway.
                u.EntityKey = null;
                u.UserId = Guid.Empty;
            }


            AddDelegates(delegates);
        }

        /// <summary>
        /// Finds the first current delegate whose BadgeNumber or BackupBadgeNumber equals the given
        /// text ignoring case, with Groups loaded. Returns null when none matches or on failure.
        /// </summary>
        public User FetchUser(string badgeNumber)
        {
            User user = null;
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    user = ctx.UserSet
                        .Include(o => o.Groups)
                        .FirstOrDefault(
                            o =>
                                o.ActiveUntil == null &&
                                (o.BadgeNumber.ToUpper() == badgeNumber.ToUpper() || 
                                 o.BackupBadgeNumber.ToUpper() == badgeNumber.ToUpper()));
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
            return user;
        }

        /// <summary>
        /// Looks up a user by Id without includes or ActiveUntil filter; null when not found or on
        /// failure, including duplicate matches.
        /// </summary>
        public User GetUserDetail(int delegateId)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    var result =
                        ctx.UserSet.SingleOrDefault(x => x.Id == delegateId);
                    return result;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return null;
            }
        }

        /// <summary>
        /// Stores the front image in nameplate slot 1 and the back image in slot 2 and saves both
        /// in one call. An unknown delegate gives ValidationError; any exception gives
        /// ExecutionError with its message.
        /// </summary>
        public ProcessorResult UpdateDelegateNameplateImages(int delegateId, byte[] frontImage, byte[] backImage)
        {
            try
            {
                logger.Trace($"Update delegate nameplate image, id = {delegateId}");
                using (var ctx = new CoCoSEntities())
                {
                    var delegateDb =
                        ctx.UserSet.SingleOrDefault(o => o.Id == delegateId);

                    if (delegateDb == null)
                    {
                        logger.Warn($"delegate {delegateId} not found.");
                        return new ProcessorResult(ProcessorState.ValidationError, $"delegate {delegateId} not found");
                    }
                    delegateDb.NameplateBitmaps.Load();
                    UpdateNameplateImage(delegateDb, 1, frontImage);
                    UpdateNameplateImage(delegateDb, 2, backImage);
                    ctx.SaveChanges();
                    return new ProcessorResult(ProcessorState.Ok);
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return new ProcessorResult(ProcessorState.ExecutionError, e.Message);
            }
        }

        /// <summary>
        /// Updates the bitmap in the slot with this Order, or creates one with a new Guid,
        /// BitmapPath "[Database]", type "[bmp]" and a new BinaryData. SingleOrDefault throws if
        /// two bitmaps share the Order, which the caller turns into ExecutionError.
        /// </summary>
        private void UpdateNameplateImage(User user, int order, byte[] data)
        {
            var nameplateBitmap = user.NameplateBitmaps.SingleOrDefault(o => o.Order == order);
            if (nameplateBitmap == null)
            {
                user.NameplateBitmaps.Add(new NameplateBitmap
                {
                    Id = Guid.NewGuid(),
                    Order = order,
                    UserId = user.Id,
                    BitmapPath = "[Database]",
                    BitmapData = new BinaryData { Id = 0, Data = data, Type = "[bmp]" }
                });
            }
            else
            {
                nameplateBitmap.BitmapDataReference.Load();
                nameplateBitmap.BitmapData.Data = data;
                nameplateBitmap.BitmapData.Type = "[bmp]";
            }
        }

        /// <summary>
        /// Sets the delegate's default nameplate layout and publishes
        /// DelegateNameplateLayoutUpdated. The id is stored as given, without the service check
        /// AddDelegates applies, and no client notification is sent. An unknown delegate gives
        /// ValidationError.
        /// </summary>
        public ProcessorResult UpdateUserNameplateLayout(int delegateId, string nameplateLayoutId)
        {
            using (var ctx = new CoCoSEntities())
            {
                try
                {
                    ctx.ContextOptions.LazyLoadingEnabled = false;
                    var checkUser = ctx.UserSet.Where(x => x.Id == delegateId).SingleOrDefault();
                    if (checkUser == null)
                    {
                        logger.Warn("DelegateId:" + delegateId + " not exists in the database");
                        return new ProcessorResult(ProcessorState.ValidationError,
                            $"DelegateId:{delegateId} not exists in the database");
                    }
                    else
                    {
                        checkUser.DefaultNameplateLayout = nameplateLayoutId;
                        ctx.SaveChanges();
                        EventAggregatorUtility.GetInstance().Publish(new DelegateNameplateLayoutUpdated
                        {
                            DelegateId = delegateId,
                            NameplateLayoutId = nameplateLayoutId,
                        });
                    }
                    return new ProcessorResult(ProcessorState.Ok);
                }
                catch (Exception e)
                {
                    logger.Error(e, "Update Delegate Nameplate Layout fail");
                    return new ProcessorResult(ProcessorState.ExecutionError, e.Message);
                }
            }
        }
      
    }
}
