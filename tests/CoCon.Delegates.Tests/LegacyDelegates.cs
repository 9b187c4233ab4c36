/*
 * ILegacyDelegates declares the legacy service's delegate and group operations; LegacyDelegates
 * serves them from memory as one shared instance that accepts concurrent calls. Group membership
 * lives in each Group.Users. Linked rebuilds both directions of the membership links from the
 * current collections before results are returned. Delegates and groups draw ids from one counter.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using CoCon.Tests;
using SolnoRia;
using SolnoRia.ClientFramework.Service;

namespace CoCon.Delegates.Tests
{
    /// <summary>
    /// The legacy server's delegate and group operations that the module calls, as 048 declares them.
    /// </summary>
    [ServiceContract(Namespace = TestLegacyServer.Namespace, Name = "ICoCoSService")]
    public interface ILegacyDelegates
    {
        [OperationContract] ObservableCollection<User> GetAllDelegates();
        [OperationContract] ObservableCollection<User> GetAllShortDelegates();
        [OperationContract] User GetDelegateDetail(int id);
        [OperationContract] User GetShortDelegateDetail(int id);
        [OperationContract] User AddDelegate(User user);
        [OperationContract] bool AddDelegates(ObservableCollection<User> users);
        [OperationContract] ProcessorResult EditDelegate(User user);
        [OperationContract] bool RemoveDelegates(ObservableCollection<int> ids);
        [OperationContract] ObservableCollection<Group> GetAllGroups();
        [OperationContract] Group AddGroup(Group group);
        [OperationContract] bool EditGroup(Group group);
        [OperationContract] bool RemoveGroups(ObservableCollection<int> ids);
        [OperationContract] bool AddUsersToGroup(ObservableCollection<User> users, int groupId);
        [OperationContract] bool RemoveUsersFromGroup(ObservableCollection<int> users, int groupId);
        [OperationContract] ProcessorResult UpdateUserNameplateLayout(int delegateId, string nameplateLayoutId);
    }

    /// <summary>
    /// Delegates, groups and their memberships in memory; an edited delegate keeps only the groups it is sent with.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class LegacyDelegates : ILegacyDelegates
    {
        /// <summary>
        /// These collections are public so tests can read the store directly.
        /// </summary>
        public ObservableCollection<User> Users { get; } = new ObservableCollection<User>();
        public ObservableCollection<Group> Groups { get; } = new ObservableCollection<Group>();
        /// <summary>
        /// Counts AddDelegates batch calls, not the delegates they add.
        /// </summary>
        public int AddDelegatesCount { get; private set; }
        /// <summary>
        /// The counter is shared by delegates and groups, so no delegate and group share an id; the
        /// first delegate added gets 1.
        /// </summary>
        private int _lastId;

        /// <summary>
        /// Each user's Groups are rebuilt from the groups that list a member with the user's id.
        /// Each group's Users are then replaced by the matching objects in Users, so a member whose
        /// id is not a stored user (a removed delegate, or the id 99 sent by a test) disappears.
        /// The argument is returned unchanged, so calls can wrap it.
        /// </summary>
        private T Linked<T>(T result)
        {
            foreach (var user in Users)
                user.Groups = new ObservableCollection<Group>(Groups.Where(g => g.Users.Any(u => u.Id == user.Id)));
            foreach (var group in Groups)
                group.Users = new ObservableCollection<User>(Users.Where(u => group.Users.Any(m => m.Id == u.Id)));
            return result;
        }

        public ObservableCollection<User> GetAllDelegates() => Linked(Users);
        public ObservableCollection<User> GetAllShortDelegates() => Linked(Users);
        public User GetDelegateDetail(int id) => Linked(Users.Single(u => u.Id == id));
        /// <summary>
        /// The short detail is the same full record.
        /// </summary>
        public User GetShortDelegateDetail(int id) => GetDelegateDetail(id);

        public User AddDelegate(User user)
        {
            // Pre-increment: the id is assigned before the user is stored.
            user.Id = ++_lastId;
            Users.Add(user);
            return Linked(user);
        }

        public bool AddDelegates(ObservableCollection<User> users)
        {
            AddDelegatesCount++;
            // AddDelegate returns the user it was given, so every user in the batch is added and
            // the result is true.
            return users.All(u => AddDelegate(u) != null);
        }

        public ProcessorResult EditDelegate(User user)
        {
            // The whole stored object is replaced at its index; Single throws if the id is
            // unknown.
            Users[Users.IndexOf(Users.Single(u => u.Id == user.Id))] = user;
            foreach (var group in Groups)
                group.Users = new ObservableCollection<User>(group.Users.Where(u => u.Id != user.Id || user.Groups.Any(g => g.Id == group.Id)));
            return new ProcessorResult(SolnoRia.ProcessorState.Ok, user.Id);
        }

        /// <summary>
        /// Single throws on an unknown id; groups keep the removed member until the next Linked.
        /// </summary>
        public bool RemoveDelegates(ObservableCollection<int> ids) => ids.All(id => Users.Remove(Users.Single(u => u.Id == id)));
        public ObservableCollection<Group> GetAllGroups() => Linked(Groups);

        public Group AddGroup(Group group)
        {
            group.Id = ++_lastId;
            Groups.Add(group);
            // The group is returned as sent, without Linked.
            return group;
        }

        public bool EditGroup(Group group)
        {
            // Only the name and color are copied; the members are left as they are.
            var stored = Groups.Single(g => g.Id == group.Id);
            stored.Name = group.Name;
            stored.Color = group.Color;
            return true;
        }

        public bool RemoveGroups(ObservableCollection<int> ids) => ids.All(id => Groups.Remove(Groups.Single(g => g.Id == id)));

        public bool AddUsersToGroup(ObservableCollection<User> users, int groupId)
        {
            var group = Groups.Single(g => g.Id == groupId);
            // Members already present by id are skipped; added users stay the objects that were
            // sent until Linked replaces them.
            foreach (var user in users.Where(u => group.Users.All(m => m.Id != u.Id)))
                group.Users.Add(user);
            return true;
        }

        public bool RemoveUsersFromGroup(ObservableCollection<int> users, int groupId)
        {
            var group = Groups.Single(g => g.Id == groupId);
            // Members whose ids are listed are filtered into a new collection.
            group.Users = new ObservableCollection<User>(group.Users.Where(u => !users.Contains(u.Id)));
            return true;
        }

        public ProcessorResult UpdateUserNameplateLayout(int delegateId, string nameplateLayoutId)
        {
            // The layout id is stored as given, including an empty one; Single throws if the
            // delegate is unknown.
            Users.Single(u => u.Id == delegateId).DefaultNameplateLayout = nameplateLayoutId;
            return new ProcessorResult(SolnoRia.ProcessorState.Ok, delegateId);
        }
    }
}
