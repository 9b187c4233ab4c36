using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.IO;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Services.EventPublisher;
using Caliburn.Micro;
using SolnoRia.ClientFramework.Mapping;
using Action = System.Action;
using FingerprintData = SolnoRia.DataAccess.FingerprintData;
using Authority = SolnoRia.DataAccess.Authority;
using MessageHandler = SolnoRia.ClientFramework.ViewModel.MeetingDataVm.MessageHandler;

namespace SolnoRia.ClientFramework.ViewModel
{
    using ProcessorState = SolnoRia.ProcessorState;
    using SolnoRia.ClientFramework.Service;
    public class DelegateVm : ViewModelBase, IHandle<AuthorityRegistered>, IHandle<AuthoritiesDeleted>, IHandle<AuthorityUpdated>, IHandle<AuthorityDeleted>
    {
        #region Private members

        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Backing field for AllDelegates. The constructor sets it to an empty collection, so the
        /// lazy fetch in the getter runs only after it has been set to null again.
        /// </summary>
        private ObservableCollection<User> _AllDelegates;
        private bool _IsDelegateInActiveMeeting;
        private ObservableCollection<User> _OfflineDelegates;
        private ObservableCollection<User> _UnassignedDelegates;
        private ObservableCollection<Group> _AllGroups;
        private ObservableCollection<FingerprintData> _AllFingerPrint;
        private ObservableCollection<Group> _OfflineGroups;
        private ClientViewModel _viewModel;

        #endregion

        #region Public attributes

        /// <summary>
        /// The getter blocks on a server fetch when the cache is null; if that fetch fails, the
        /// getter still returns null. Callers that read it once should be ready for null.
        /// </summary>
        public ObservableCollection<User> AllDelegates
        {
            get
            {
                if (_AllDelegates == null)
                {
                    GetAllDelegates();
                }
                return _AllDelegates;
            }
            set
            {
                // ObservableCollection does not override Equals, so this is a reference check.
                // Assigning the same instance raises nothing, and edits made inside the collection
                // rely on its own CollectionChanged.
                if (_AllDelegates != null && _AllDelegates.Equals(value)) return;
                _AllDelegates = value;

                RaisePropertyChanged("AllDelegates");
            }
        }

        public bool IsDelegateInActiveMeeting
        {
            get { return _IsDelegateInActiveMeeting; }
            // Raises PropertyChanged on every assignment, even when the value does not change.
            set
            {
                _IsDelegateInActiveMeeting = value;
                RaisePropertyChanged("IsDelegateInActiveMeeting");
            }
        }

        public ObservableCollection<User> OfflineDelegates
        {
            // Creates an empty collection on the first read, so this getter never returns null. A
            // later creation after a null assignment raises no PropertyChanged.
            get { return _OfflineDelegates ?? (_OfflineDelegates = new ObservableCollection<User>()); }
            set
            {
                if (_OfflineDelegates != null && _OfflineDelegates.Equals(value)) return;
                _OfflineDelegates = value;

                RaisePropertyChanged("OfflineDelegates");
            }
        }

        public ObservableCollection<User> UnassignedDelegates
        {
            // Stays null until GetUnassignedDelegates succeeds for the first time.
            get { return _UnassignedDelegates; }
            set
            {
                if (_UnassignedDelegates != null && _UnassignedDelegates.Equals(value)) return;
                _UnassignedDelegates = value;

                RaisePropertyChanged("UnassignedDelegates");
            }
        }

        public ObservableCollection<Group> AllGroups
        {
            get { return _AllGroups; }
            set
            {
                if (_AllGroups != null && _AllGroups.Equals(value)) return;
                _AllGroups = value;

                RaisePropertyChanged("AllGroups");
            }
        }

        public ObservableCollection<FingerprintData> AllFingerPrint
        {
            get { return _AllFingerPrint; }
            set
            {
                if (_AllFingerPrint != null && _AllFingerPrint.Equals(value)) return;
                _AllFingerPrint = value;

                RaisePropertyChanged("AllFingerPrint");
            }
        }

        public ObservableCollection<Group> OfflineGroups
        {
            get { return _OfflineGroups; }
            set
            {
                if (_OfflineGroups != null && _OfflineGroups.Equals(value)) return;
                _OfflineGroups = value;

                RaisePropertyChanged("OfflineGroups");
            }
        }

        public ClientViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                if (_viewModel != null && _viewModel.Equals(value)) return;
                _viewModel = value;

                RaisePropertyChanged("ViewModel");
            }
        }

        #endregion

        #region Delegates & Events

        public delegate void DelegatesChangedHandler();

        public event DelegatesChangedHandler DelegatesChanged;

        /// <summary>
        /// Invokes subscribers synchronously on the caller's thread; does nothing when there are
        /// none.
        /// </summary>
        public void OnDelegatesChanged()
        {
            if (DelegatesChanged != null)
            {
                DelegatesChanged();
            }
        }

        public delegate void GroupsRemovingHandler(ObservableCollection<int> ids);

        public event GroupsRemovingHandler GroupsRemoving;

        /// <summary>
        /// Receives the ids of the groups sent for removal.
        /// </summary>
        public void OnGroupsRemoving(ObservableCollection<int> ids)
        {
            if (GroupsRemoving != null)
            {
                GroupsRemoving(ids);
            }
        }

        public delegate void DelegatesRemovingHandler(ObservableCollection<int> ids);

        public event DelegatesRemovingHandler DelegatesRemoving;

        /// <summary>
        /// RemoveSelectedDelegates raises this with only the ids that the server reports as not in
        /// a saved meeting, before the removal request.
        /// </summary>
        public void OnDelegatesRemoving(ObservableCollection<int> ids)
        {
            if (DelegatesRemoving != null)
            {
                DelegatesRemoving(ids);
            }
        }

        public delegate void SelectedDelegateChangedHandler(User user);

        public event SelectedDelegateChangedHandler SelectedDelegateChanged;

        public void OnSelectedDelegateChanged(User user)
        {
            if (SelectedDelegateChanged != null)
            {
                SelectedDelegateChanged(user);
            }
        }

        public event MessageHandler MessageBoxHandler;

        /// <summary>
        /// Returns Cancel when no handler is attached. Every caller in this class ignores the
        /// result, so the dialog is informational only.
        /// </summary>
        protected MessageBoxResult OnMessageBox(string message, string caption, MessageBoxButton buttons, MessageBoxImage icon = MessageBoxImage.None)
        {
            if (MessageBoxHandler != null)
            {
                return MessageBoxHandler(message, caption, buttons, icon);
            }
            return MessageBoxResult.Cancel;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// ViewModel is set before anything else because the handlers read ViewModel.MeetingData.
        /// The collections are set through their setters, which raise PropertyChanged. Subscribing
        /// last means authority messages can only arrive once the collections exist. AllDelegates
        /// is empty rather than null here, so a caller must call GetAllDelegates or
        /// GetAllDelegatesAsync to fill it.
        /// </summary>
        public DelegateVm(Dispatcher dispatcher, ClientViewModel viewModel) : base(dispatcher)
        {
            ViewModel = viewModel;

            AllDelegates = new ObservableCollection<User>();
            AllGroups = new ObservableCollection<Group>();
            AllFingerPrint = new ObservableCollection<FingerprintData>();

            EventAggregatorUtility.GetInstance().Subscribe(this);
        }

        #endregion

        #region Public methods

        #region Delegates

        /// <summary>
        /// Blocks the calling thread. On success the server's collection replaces the cached
        /// instance; on failure the previous collection is kept unchanged.
        /// </summary>
        public void GetAllDelegates()
        {
            logger.Info("Requesting all delegates");

            try
            {
                AllDelegates = Service<ICoCoSService>.Use(service => service.GetAllDelegates());
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to get all delegates");
            }
        }

        public async Task GetAllDelegatesAsync()
        {
            try
            {
                // Empties the current instance before the request, so bound views show an empty
                // list while waiting. If the call fails, that same emptied instance remains: 10
                // cached users become 0, with no replacement.
                _AllDelegates?.Clear();

                var addUsers = await Service<ICoCoSService>.UseAsync(async service => await service.GetAllDelegatesAsync());
                // The server's collection becomes the cache directly, raising PropertyChanged
                // once.
                AllDelegates = addUsers;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to get all delegates");
            }
        }

        /// <summary>
        /// Returns the list it has just cached. On failure it returns whatever was cached before,
        /// which may be null or the list fetched for a different groupId.
        /// </summary>
        public ObservableCollection<User> GetUnassignedDelegates(int groupId)
        {
            logger.Info("Requesting unassigned delegates");

            try
            {
                UnassignedDelegates = Service<ICoCoSService>.Use(service => service.GetUnassignedDelegates(groupId));

                return UnassignedDelegates;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to get unassigned delegates");
                return UnassignedDelegates;
            }
        }

        /// <summary>
        /// Prepares the passed User in place before sending it, and these changes stay on the
        /// caller's object even if the call fails. Related lists are dropped, and a PictureData
        /// with no bytes becomes null. Null strings become empty. On an exception it shows the
        /// "DelegateCannotAdd" warning and returns null; otherwise it returns the server's User.
        /// </summary>
        public async Task<User> AddDelegateAsync(User user)
        {
            logger.Info("Requesting to add delegate");

            try
            {
                // Nulling these two lists means the meeting and lecturer links are not sent along
                // with the delegate.
                user.LecturerAgendaItems = null;
                user.MeetingUsers = null;

                if (user.PictureData != null && user.PictureData.Data == null)
                {
                    user.PictureData = null;
                }
                if (user.PinId == null)
                    user.PinId = string.Empty;
                if (user.AuthorityBadgeNumber == null)
                    user.AuthorityBadgeNumber = string.Empty;

                if (user.DefaultNameplateLayout == null)
                    user.DefaultNameplateLayout = string.Empty;

                return await Service<ICoCoSService>.UseAsync(async service => await service.AddDelegateAsync(user));

            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to add delegate");

                OnMessageBox(LocalTextHelper.GetLocText("DelegateCannotAdd"), 
                    "", MessageBoxButton.OK, MessageBoxImage.Warning);

                return null;
            }
        }

        /// <summary>
        /// Blocking counterpart of AddDelegateAsync. It does the same in-place preparation and
        /// returns the server's User, or null after the warning.
        /// </summary>
        public User AddDelegate(User user)
        {
            logger.Info("Requesting to add delegate");

            try
            {
                user.LecturerAgendaItems = null;
                user.MeetingUsers = null;

                if (user.PictureData != null && user.PictureData.Data == null)
                {
                    user.PictureData = null;
                }
                if (user.PinId == null)
                    user.PinId = string.Empty;
                if (user.AuthorityBadgeNumber == null)
                    user.AuthorityBadgeNumber = string.Empty;

                if (user.DefaultNameplateLayout == null)
                    user.DefaultNameplateLayout = string.Empty;

                return Service<ICoCoSService>.Use(service => service.AddDelegate(user));

            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to add delegate");

                OnMessageBox(LocalTextHelper.GetLocText("DelegateCannotAdd"),
                    "", MessageBoxButton.OK, MessageBoxImage.Warning);

                return null;
            }
        }

        /// <summary>
        /// Returns the server's result, or false when the call throws. Failure is also shown
        /// through the dispatched warning.
        /// </summary>
        public bool AddDelegateList(IEnumerable<User> users)
        {
            // The server's false result is reported through the UI dispatcher. An exception is
            // only logged and ends in false with no dialog.
            try
            {
                if (AllDelegates != null)
                {
                    // Filters by Id against the cache. Example: cached ids {1,2} and incoming ids
                    // {2,3,0} give {3,0}, which are sent. If every user is filtered out, the
                    // server is still called with an empty collection.
                    var usersNeedAdd = new ObservableCollection<User>();

                    foreach (var user in users)
                    {
                        // don't want to add same user
                        if (AllDelegates.All(y => y.Id != user.Id))
                        {
                            usersNeedAdd.Add(user);
                        }
                    }

                    var success = Service<ICoCoSService>.Use(service => service.AddDelegates(usersNeedAdd));

                    if (!success)
                    {
                        var msg = LocalTextHelper.GetLocText("DelegateCannotAdd");

                        // BeginInvoke lets this method run off the UI thread and return without
                        // waiting for the dialog. msg is resolved before posting.
                        UIDispatcher.BeginInvoke(new Action(() => OnMessageBox(msg, "", MessageBoxButton.OK, MessageBoxImage.Warning)));
                    }
                    return success;
                }
                else
                {
                    // With no cache there is nothing to compare against, so every user is sent.
                    var success = Service<ICoCoSService>.Use(service => service.AddDelegates(new ObservableCollection<User>(users)));
                    if (!success)
                    {
                        var msg = LocalTextHelper.GetLocText("DelegateCannotAdd");

                        UIDispatcher.BeginInvoke(new Action(() => OnMessageBox(msg, "", MessageBoxButton.OK, MessageBoxImage.Warning)));
                    }
                    return success;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to add delegate");
            }

            return false;
        }

        /// <summary>
        /// Only the server's ProcessorState.Ok counts as success; an exception gives false. No
        /// dialog is shown either way.
        /// </summary>
        public bool EditDelegate(User user)
        {
            logger.Info("Requesting to edit delegate");

            try
            {
                // Empty PictureData is cleared on the delegate itself and on every member of each
                // of its groups, so picture objects without bytes are not sent anywhere in that
                // object graph.
                if (user.PictureData != null && user.PictureData.Data == null)
                {
                    user.PictureData = null;
                }

                if (user.Groups != null)
                {
                    foreach (var item in user.Groups.ToList())
                    {
                        if (item.Users != null)
                        {
                            foreach (var subitem in item.Users.ToList())
                            {
                                if (subitem.PictureData != null && subitem.PictureData.Data == null)
                                {
                                    subitem.PictureData = null;
                                }
                            }
                        }
                    }
                }

                return Service<ICoCoSService>.Use(service => service.EditDelegate(user).State == ProcessorState.Ok);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to edit delegate");
                return false;
            }
        }

        /// <summary>
        /// Works in three steps. It asks which ids are not in a saved meeting, raises
        /// DelegatesRemoving with those ids, and then requests removal of all ids. If the first
        /// query fails, DelegatesRemoving is still raised, with an empty list.
        /// </summary>
        public void RemoveSelectedDelegates(List<User> users)
        {
            logger.Info("Request to remove delegates");
            var ids = new ObservableCollection<int>(users.Select(s => s.Id));
            var notInMeetingList = new ObservableCollection<int>();
            try
            {
                notInMeetingList = Service<ICoCoSService>.Use(service => service.DelegatesNotInDBMeeting(ids));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to get the delegates that are not in a saved meeting");
            }

            OnDelegatesRemoving(notInMeetingList);
            try
            {
                var response = Service<ICoCoSService>.Use(service => service.RemoveDelegates(ids));
                // The warning is prefixed with the number of users passed. For example, 3 users
                // gives "3 " followed by the lowercased localized text.
                if (!response)
                {
                    //Trigger warning dialog on UI thread
                    UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        var message = LocalTextHelper.GetLocText("DelegateCannotRemove");
                        OnMessageBox(users.Count + " " + message.ToLower(), "", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to remove delegates within time out");
            }
        }

        public bool AnyUserInActiveMeeting(List<User> users)
        {
            // Starts as true, so a failed call reports that a user is in an active meeting.
            bool isValid = true;

            try
            {
                isValid = Service<ICoCoSService>.Use(service => service.AnyUserInActiveMeeting(new ObservableCollection<int>(users.Select(x => x.Id))));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "AnyUserInActiveMeeting:");
            }

            return isValid;
        }

        /// <summary>
        /// Returns false when the call throws.
        /// </summary>
        public bool CanEditDelegates()
        {
            try
            {
                return Service<ICoCoSService>.Use(service => service.CanEditDelegates());
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return false;
            }
        }

        public bool AnyGroupInActiveMeeting(List<Group> groups)
        {
            // Starts as true, so a failed call reports that a group is in an active meeting.
            bool isValid = true;

            try
            {
                isValid = Service<ICoCoSService>.Use(service => service.AnyGroupInActiveMeeting(new ObservableCollection<int>(groups.Select(x => x.Id))));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "AnyGroupInActiveMeeting:");
            }

            return isValid;
        }

        /// <summary>
        /// Has no exception handling; service failures reach the caller.
        /// </summary>
        public bool UpdatePassword(int delegateId, string password)
        {
            return Service<ICoCoSService>.Use(service => service.ChangeDelegatePassword(delegateId, password));
        }

        /// <summary>
        /// Does nothing while the service is disconnected. Otherwise it fetches missing picture
        /// bytes from the server, clears PicturePath, and decodes the bytes into Picture. Null or
        /// zero-length data leaves Picture null. Errors are logged and leave the user partly
        /// updated.
        /// </summary>
        public void SetDelegatePicture(User user)
        {
            try
            {
                if (!ViewModel.IsServiceConnected)
                    return;

                // Equivalent to PictureData?.Data == null. GetDelegatePicture returns null on
                // failure, which then leads to Picture being null.
                if (user.PictureData == null || (user.PictureData != null && user.PictureData.Data == null))
                {
                    user.PictureData = GetDelegatePicture(user.Id);
                    user.PicturePath = null;
                }

                if (user.PictureData?.Data != null && user.PictureData.Data.Length != 0)
                {
                    // ToBitmapSource runs inside the using block, before the stream is disposed,
                    // matching the ordering note in HandleDelegateAdded.
                    using (var stream = new MemoryStream(user.PictureData.Data) { Position = 0 })
                    {
                        user.Picture = Base64StringToImageConverter.ToBitmapSource((Bitmap)Image.FromStream(stream));
                    }
                }
                else
                {
                    user.Picture = null;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Returns null when the call throws.
        /// </summary>
        public BinaryData GetDelegatePicture(int delegateId)
        {
            try
            {
                return Service<ICoCoSService>.Use(service => service.GetDelegatePicture(delegateId));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to get picture of delegate");
                return null;
            }
        }

        #endregion

        #region Groups

        /// <summary>
        /// Returns immediately: the server call runs on a thread-pool task, so the caller cannot
        /// await completion or see errors, which are only logged.
        /// </summary>
        public void GetAllGroups()
        {
            logger.Info("Requesting all groups");

            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    var groupList = Service<ICoCoSService>.Use(service => service.GetAllGroups());

                    // The results are applied on the UI thread by clearing and refilling the
                    // existing AllGroups instance. Bindings receive collection-change events, not
                    // a PropertyChanged for AllGroups.
                    UIDispatcher.BeginInvoke(new Action(() =>
                    {
                        AllGroups.Clear();
                        foreach (var group in groupList)
                        {
                            AllGroups.Add(group);
                        }
                    }));
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Unable to get all groups");
                }
            });
        }

        public async Task GetAllGroupsAsync()
        {
            try
            {
                // Empties the current instance before the request. If the request fails, that
                // emptied instance remains; on success it is replaced by a new collection.
                _AllGroups?.Clear();

                var addGroups = await Service<ICoCoSService>.UseAsync(async service => await service.GetAllGroupsAsync());
                AllGroups = new ObservableCollection<Group>(addGroups);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to get all groups");
            }
        }

        /// <summary>
        /// Returns the server's Group, or null after showing the "GroupCannotAdd" warning.
        /// </summary>
        public async Task<Group> AddGroupAsync(Group group)
        {
            logger.Info("Requesting to add group");

            try
            {
                return await Service<ICoCoSService>.UseAsync(async service => await service.AddGroupAsync(group));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to add group");
                OnMessageBox(LocalTextHelper.GetLocText("GroupCannotAdd"), "", MessageBoxButton.OK, MessageBoxImage.Warning);

                return null;
            }
        }

        /// <summary>
        /// Blocking counterpart of AddGroupAsync, with the same null-plus-warning result on
        /// failure.
        /// </summary>
        public Group AddGroup(Group group)
        {
            logger.Info("Requesting to add group");

            try
            {
                return Service<ICoCoSService>.Use(service => service.AddGroup(group));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to add group");
                OnMessageBox(LocalTextHelper.GetLocText("GroupCannotAdd"), "", MessageBoxButton.OK, MessageBoxImage.Warning);

                return null;
            }
        }

        /// <summary>
        /// Shows the "GroupCannotEdit" warning both when the server returns false and when the call
        /// throws, and returns the same flag.
        /// </summary>
        public bool EditGroup(Group group)
        {
            logger.Info("Requesting to edit group");

            bool editSuccess = true;

            try
            {
                editSuccess = Service<ICoCoSService>.Use(service => service.EditGroup(group));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to edit group");
                editSuccess = false;
            }

            if (!editSuccess)
            {
                OnMessageBox(LocalTextHelper.GetLocText("GroupCannotEdit"), "", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            return editSuccess;
        }

        public void RemoveSelectedGroups(List<Group> groups)
        {
            logger.Info("Requesting to remove groups");
            bool succeeded = true;
            var ids = new ObservableCollection<int>(groups.Select(s => s.Id));

            // The try/catch sits inside the service lambda. GroupsRemoving is raised after
            // RemoveGroups returns, whatever its result, and is skipped when RemoveGroups throws.
            Service<ICoCoSService>.Use((service) =>
            {
                try
                {
                    succeeded = service.RemoveGroups(ids);
                    OnGroupsRemoving(ids);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Unable to remove groups");
                    succeeded = false;
                }
            });

            if (!succeeded)
            {
                string message;
                // Resolves the text through a WPFLocalizeExtension key rather than
                // LocalTextHelper. The count shown is the number of groups passed.
                new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:GroupCannotRemove").ResolveLocalizedValue(out message);
                OnMessageBox(groups.Count + " " + message.ToLower(), "", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Changes the server only; AllGroups and AllDelegates are left untouched here. On failure
        /// the warning shows the number of users passed.
        /// </summary>
        public void AddUsersToGroup(ObservableCollection<User> users, int groupId)
        {
            logger.Info("Requesting to add delegates to group");
            bool succeeded = true;

            try
            {
                succeeded = Service<ICoCoSService>.Use(service => service.AddUsersToGroup(users, groupId));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to add delegates to group");
                succeeded = false;
            }

            if (!succeeded)
            {
                string message;
                new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:DelegateCannotAddToGroup").ResolveLocalizedValue(out message);
                OnMessageBox(users.Count + " " + message.ToLower(), "", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// users holds delegate ids, so the warning count is the number of ids.
        /// </summary>
        public void RemoveUsersFromGroup(ObservableCollection<int> users, int groupId)
        {
            logger.Info("Requesting to remove delegates from group");
            bool succeeded = true;

            try
            {
                succeeded = Service<ICoCoSService>.Use(service => service.RemoveUsersFromGroup(users, groupId));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unable to remove delegates from group");
                succeeded = false;
            }

            if (!succeeded)
            {
                string message;
                new WPFLocalizeExtension.Extensions.LocTextExtension("Localization:Clients:DelegateCannotRemoveFromGroup").ResolveLocalizedValue(out message);
                OnMessageBox(users.Count + " " + message.ToLower(), "", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// All the work is queued on the UI dispatcher, so the method returns before any
        /// replacement happens. The incoming User replaces cached entries by Id. In AllDelegates
        /// and in each group's Users, only the first match is replaced. The opened meeting's
        /// matching meeting user gets the new object, as do the lecturer agenda items' user lists.
        /// </summary>
        public void DelegateEdited(User user)
        {
            try
            {
                UIDispatcher.BeginInvoke(new Action(() =>
                {
                    for (int i = 0; i < AllDelegates.Count; i++)
                    {
                        if (AllDelegates[i].Id == user.Id)
                        {
                            // Assigning through the indexer raises a Replace change, so views
                            // refresh that row without a full reset.
                            AllDelegates[i] = user;
                            break;
                        }
                    }

                    foreach (var group in AllGroups.Where(g => g.Users != null))
                    {
                        for (int i = 0; i < group.Users.Count; i++)
                        {
                            if (group.Users[i].Id == user.Id)
                            {
                                group.Users[i] = user;
                                break;
                            }
                        }
                    }

                    // SingleOrDefault throws if two meeting users share this UserId; the exception
                    // surfaces from the dispatched work.
                    var meetingUser = ViewModel.MeetingData.OpenedMeeting?.MeetingUsers?.SingleOrDefault(o => o.UserId == user.Id);
                    if (meetingUser != null)
                    {
                        meetingUser.User = user;
                    }

                    // Without agenda items this returns early, so SelectedDelegateChanged is not
                    // raised in that case.
                    if (ViewModel.MeetingData.OpenedMeeting == null ||
                        ViewModel.MeetingData.OpenedMeeting.Agenda == null ||
                        ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems == null)
                    {
                        return;
                    }
                    var lecturerAgendaItems = new List<LecturerAgendaItem>();
                    // The empty list is handed to MeetingData, and the loop below reads its
                    // contents afterwards.
                    ViewModel.MeetingData.ExtractLectureAgendaItem(lecturerAgendaItems);
                    foreach (var item in lecturerAgendaItems.Where(s => s.Users != null && s.Users.Any()))
                    {
                        for (int i = 0; i < item.Users.Count; i++)
                        {
                            if (item.Users[i].Id == user.Id)
                            {
                                item.Users[i] = user;
                                break;
                            }
                        }
                    }

                    OnSelectedDelegateChanged(user);
                }));
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Runs on the caller's thread without dispatching. It copies Name, Color and Users onto
        /// the cached group object in place. A group that is not cached changes nothing, including
        /// the copies held in delegates' Groups.
        /// </summary>
        public void GroupEdited(Group group)
        {
            var gr = AllGroups.FirstOrDefault(x => x.Id == group.Id);
            if (gr != null)
            {
                gr.Name = group.Name;
                gr.Color = group.Color;
                // Users is assigned by reference, so the cached group and every matching
                // delegate-side copy share the incoming group's collection.
                gr.Users = group.Users;

                AllDelegates.ToList().ForEach(x =>
                {
                    // Expects every cached delegate to have a non-null Groups collection.
                    var jointGroup = x.Groups.FirstOrDefault(y => y.Id == group.Id);
                    if (jointGroup != null)
                    {
                        jointGroup.Name = group.Name;
                        jointGroup.Color = group.Color;
                        jointGroup.Users = group.Users;
                    }
                });
            }
        }

        /// <summary>
        /// Queued on the UI dispatcher. It removes the ids from group memberships and from the
        /// delegate cache, then drops authorities that link to them. Finally it informs MeetingData
        /// and raises DelegatesChanged. Example: ids {4,7} and cached ids {1,4,7,9} leave {1,9}.
        /// </summary>
        public void DelegatesRemoved(IList<int> ids)
        {
            UIDispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    if (AllGroups != null)
                    {
                        var groups = AllGroups.ToList();
                        foreach (var id in ids)
                        {
                            foreach (var group in groups.Where(x => x.Users.Any(d => d.Id == id)).ToList())
                            {
                                // Removes only the first entry with that id from each group's
                                // Users.
                                group.Users.Remove(group.Users.FirstOrDefault(x => x.Id == id));
                            }
                        }
                    }

                    if (AllDelegates != null)
                    {
                        // Builds a filtered copy and assigns it once, so bindings see one
                        // PropertyChanged instead of a Remove notification per item.
                        var newDeleg = new ObservableCollection<User>(AllDelegates);
                        var toRemove = newDeleg.Where(x => ids.Contains(x.Id)).ToList();
                        if (toRemove.Count > 0)
                        {
                            foreach (var rem in toRemove)
                            {
                                newDeleg.Remove(rem);
                            }
                        }

                        AllDelegates = newDeleg;

                        foreach (var id in ids)
                        {
                            foreach (var d1 in AllDelegates)
                            {
                                if (d1.AuthorityReceives != null)
                                {
                                    // Per remaining delegate and per removed id, only the first
                                    // matching authority in each list is dropped.
                                    var auth = d1.AuthorityReceives.FirstOrDefault(o => o.UserFrom.Id == id);
                                    if (auth != null)
                                    {
                                        d1.AuthorityReceives.Remove(auth);
                                    }
                                }

                                if (d1.AuthorityGivens != null)
                                {
                                    var auth = d1.AuthorityGivens.FirstOrDefault(o => o.UserTo.Id == id);
                                    if (auth != null)
                                    {
                                        d1.AuthorityGivens.Remove(auth);
                                    }
                                }
                            }
                        }
                    }

                    ViewModel.MeetingData.DelegatesRemoved(ids.ToList());
                    OnDelegatesChanged();
                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                }
            }));
        }

        /// <summary>
        /// Runs on the caller's thread. It sorts the user's OptionalFields by Index and adds the
        /// user only if no cached delegate has its Id. The picture is decoded whether or not the
        /// user was added.
        /// </summary>
        public void HandleDelegateAdded(User user)
        {
            try
            {
                if (AllDelegates == null)
                {
                    AllDelegates = new ObservableCollection<User>();
                }

                // Throws when OptionalFields is null; the catch below only logs it, leaving
                // nothing added.
                user.OptionalFields =
                    new ObservableCollection<OptionalField>(user.OptionalFields.OrderBy(x => x.Index));

                // SingleOrDefault throws if the cache already holds two delegates with this Id.
                if (AllDelegates.SingleOrDefault(d => d.Id == user.Id) == null)
                {
                    AllDelegates.Add(user);
                }

                if (user.PictureData != null && (user.PictureData.Data != null && user.PictureData.Data.Count() > 0))
                {
                    // The image is decoded before the stream is disposed. GDI+ images can depend
                    // on their source stream, so ToBitmapSource runs before Close.
                    var stream = new MemoryStream(user.PictureData.Data) { Position = 0 };
                    var image = Image.FromStream(stream);
                    user.Picture = Base64StringToImageConverter.ToBitmapSource((Bitmap)image);
                    stream.Close();
                    stream.Dispose();
                }
                else
                {
                    user.Picture = null;
                }

                // Sorting replaces both collections with new instances before the events fire, so
                // handlers see the sorted collections.
                SortDelegatesAndGroups();
                OnDelegatesChanged();
                OnSelectedDelegateChanged(user);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Skips groups already cached. Otherwise it fetches the group, then fetches each member's
        /// details with a separate call in the same service scope. A group of 5 users therefore
        /// makes 6 calls.
        /// </summary>
        public void HandleGroupAdded(int id)
        {
            try
            {
                if (AllGroups == null)
                {
                    AllGroups = new ObservableCollection<Group>();
                }

                // if group already exists, return
                if (AllGroups.Any(x => x.Id == id))
                {
                    return;
                }

                // ReSharper disable once PossibleNullReferenceException
                Service<ICoCoSService>.Use(service =>
                {
                    var group = service.GetGroup(id);
                    // Returning from the lambda still lets the sort and DelegatesChanged below
                    // run.
                    if (group == null)
                    {
                        return;
                    }

                    AllGroups.Add(group);

                    var users = group.Users.Select(d => service.GetDelegateDetail(d.Id)).ToList();

                    // The group's members are replaced by the detailed objects. When a delegate
                    // with that Id is already cached, the group holds the new detail object while
                    // AllDelegates keeps the old one.
                    group.Users.Clear();

                    foreach (var @delegate in users)
                    {
                        if (AllDelegates.All(d => d.Id != @delegate.Id))
                        {
                            AllDelegates.Add(@delegate);
                        }
                        group.Users.Add(@delegate);
                    }
                });

                SortDelegatesAndGroups();
                OnDelegatesChanged();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Users with Id 0 are skipped. Each other user is added to the group's Users and to
        /// AllDelegates when missing. The group is then linked into the cached delegate's Groups,
        /// and the meeting data is updated according to ViewModel.AppMod. A missing group updates
        /// nothing but still raises DelegatesChanged.
        /// </summary>
        public void HandleUsersAddedToGroup(ObservableCollection<User> delegates, int groupId)
        {

            try
            {
                var group = AllGroups.FirstOrDefault(x => x.Id == groupId);
                if (group != null)
                {
                    foreach (var user in delegates)
                    {
                        //ReSharper disable once PossibleNullReferenceException
                        if (user.Id != 0)
                        {
                            if (group.Users.All(d => d.Id != user.Id))
                            {
                                group.Users.Add(user);
                                if (AllDelegates.All(s => s.Id != user.Id))
                                {
                                    AllDelegates.Add(user);
                                }
                            }

                            // The group link and meeting update run even when the user was already
                            // a member, so repeated calls do not duplicate the group in Groups.
                            var del = AllDelegates.FirstOrDefault(o => o.Id == user.Id);
                            if (del != null)
                            {
                                if (!del.Groups
                                .Select(o => o.Id)
                                .Contains(@group.Id))
                                {
                                    del.Groups.Add(group);
                                }
                            }

                            if (ViewModel.AppMod == ApplicationMode.MeetingManager)
                            {
                                ViewModel.MeetingData.UpdateMeetingUser(del);
                            }
                            else if (ViewModel.AppMod == ApplicationMode.OperatorApp)
                            {
                                ViewModel.MeetingData.DelegateAddedToGroup(user, groupId);
                            }
                        }
                    }
                }

                ViewModel.Delegate.OnDelegatesChanged();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Unlike HandleDelegateAdded, this adds every user with no duplicate check. It runs on the
        /// caller's thread and sorts once after the whole list.
        /// </summary>
        public void HandleDelegateListAdded(IEnumerable<User> users)
        {
            try
            {
                if (AllDelegates == null)
                {
                    AllDelegates = new ObservableCollection<User>();
                }

                var lecturerAgendaItems = new List<LecturerAgendaItem>();
                if (ViewModel.MeetingData.OpenedMeeting?.Agenda?.AgendaItems != null)
                {
                    // The lecturer agenda items are collected once, before the loop, and reused
                    // for every user.
                    ViewModel.MeetingData.ExtractLectureAgendaItem(ViewModel.MeetingData.OpenedMeeting.Agenda.AgendaItems, lecturerAgendaItems);
                }

                foreach (var user in users)
                {
                    #region User
                    AllDelegates.Add(user);

                    if (user.PictureData != null && user.PictureData.Data != null && user.PictureData.Data.Length != 0)
                    {
                        var stream = new MemoryStream(user.PictureData.Data) { Position = 0 };
                        var image = Image.FromStream(stream);
                        user.Picture = Base64StringToImageConverter.ToBitmapSource((Bitmap)image);
                        stream.Close();
                        stream.Dispose();
                    }
                    else
                    {
                        user.Picture = null;
                    }

                    // Rebuilds the user's Groups from cached groups by Id and adds the user to
                    // each of them. Example: incoming group ids {2,5} with cached groups {2,3}
                    // leave only cached group 2, which gains the user. Id 5 is dropped.
                    var groupIds = user.Groups.Select(s => s.Id).ToList();
                    user.Groups.Clear();
                    foreach (var gr in AllGroups.Where(s => groupIds.Contains(s.Id)))
                    {
                        user.Groups.Add(gr);
                        gr.Users.Add(user);
                    }
                    #endregion

                    var meeting = ViewModel.MeetingData.OpenedMeeting;
                    // Agenda matching happens only in MeetingManager mode with a meeting open.
                    if (ViewModel.AppMod != ApplicationMode.MeetingManager || meeting == null)
                        continue;
                    meeting.MeetingUsers.FirstOrDefault(s => s.User.Name.Equals(user.Name) && s.User.FirstName.Equals(user.FirstName));

                    foreach (var item in lecturerAgendaItems)
                    {
                        // Matches by Name and FirstName, not by Id. Remove followed by Add moves
                        // the replaced entry to the end of the item's Users.
                        var deleUser = item.Users.FirstOrDefault(y => (y.Name == user.Name && y.FirstName == user.FirstName));
                        if (deleUser != null)
                        {
                            item.Users.Remove(deleUser);
                            item.Users.Add(user);
                        }
                    }
                }
                SortDelegatesAndGroups();
                OnDelegatesChanged();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        /// <summary>
        /// Builds new collections ordered by Name and assigns them through the setters, which raise
        /// PropertyChanged. Anyone holding the old instances no longer sees later changes. OrderBy
        /// is stable, so equal names keep their previous order.
        /// </summary>
        private void SortDelegatesAndGroups()
        {
            AllGroups = new ObservableCollection<Group>(AllGroups.OrderBy(g => g.Name));
            AllDelegates = new ObservableCollection<User>(AllDelegates.OrderBy(d => d.Name));
        }
        #region Optional fields

        /// <summary>
        /// Has no exception handling; failures reach the caller. On success, the same OptionalField
        /// instance is added to every cached delegate, so all of them share one object.
        /// </summary>
        public bool AddOptionalField(OptionalField optional)
        {
            var success = Service<ICoCoSService>.Use(service => service.AddOptionalField(optional));

            if (success && AllDelegates != null)
            {
                foreach (var deleg in AllDelegates)
                {
                    deleg.OptionalFields.Add(optional);
                }
            }

            return success;
        }

        /// <summary>
        /// Matches fields by Index and copies only Key. Other properties of the cached fields keep
        /// their old values.
        /// </summary>
        public bool EditOptionField(OptionalField optional)
        {
            var success = Service<ICoCoSService>.Use(service => service.EditOptionField(optional));

            if (success)
            {
                foreach (var deleg in AllDelegates)
                {
                    var item = deleg.OptionalFields.FirstOrDefault(y => y.Index == optional.Index);
                    if (item != null)
                        item.Key = optional.Key;
                }
            }

            return success;
        }

        /// <summary>
        /// On success, removes the first field with the same Index from each cached delegate.
        /// </summary>
        public bool RemoveOptionField(OptionalField optional)
        {
            var success = Service<ICoCoSService>.Use(service => service.RemoveOptionField(optional));

            if (success && AllDelegates != null)
            {
                foreach (var deleg in AllDelegates)
                {
                    var item = deleg.OptionalFields.FirstOrDefault(y => y.Index == optional.Index);
                    if (item != null)
                        deleg.OptionalFields.Remove(item);
                }
            }

            return success;
        }

        /// <summary>
        /// On success, empties every cached delegate's OptionalFields; the server result is
        /// returned either way.
        /// </summary>
        public bool ClearAllOptionFields()
        {
            var success = Service<ICoCoSService>.Use(service => service.ClearAllOptionFields());

            if (success && AllDelegates != null)
            {
                foreach (var deleg in AllDelegates)
                {
                    deleg.OptionalFields.Clear();
                }
            }

            return success;
        }

        public List<OptionalField> GetOptionalFields()
        {
            // Has no exception handling; failures reach the caller.
            var optionalFields = Service<ICoCoSService>.Use(service => service.GetOptionalFields().ToList());

            return optionalFields;
        }

        #endregion
        public User GetDelegate(int delegateId)
        {
            // Returns null when the cache is null or has no match. Throws
            // InvalidOperationException if two cached delegates share the Id.
            return AllDelegates?.SingleOrDefault(d => d.Id == delegateId);
        }

        public User GetDelegate(string delegateId)
        {
            // Compares the Id's decimal text, so "7" matches Id 7 but "07" and " 7" do not.
            return AllDelegates?.SingleOrDefault(d => d.Id.ToString() == delegateId);
        }
        #endregion
        #endregion
        #region Publishers

        public void Handle(AuthorityRegistered message)
        {
            try
            {
                #region Translate authority
                // One Authority object is attached to both sides. UserFrom is set on it first,
                // then UserTo, and a delegate that is not cached simply has its side skipped.
                var authority = message.RegisteredContent.Translate<Authority>();
                #endregion

                DelegateFromAuthorityAdded(message.RegisteredContent.DelegateFromId, authority);
                DelegateToAuthorityAdded(message.RegisteredContent.DelegateToId, authority);
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        public void Handle(AuthoritiesDeleted message)
        {
            try
            {
                // The try wraps the whole loop, so an id that fails to parse stops processing of
                // the remaining ids.
                foreach (var id in message.DeletedIds)
                {
                    AuthorityDeleted(id);
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        public void Handle(AuthorityUpdated message)
        {
            try
            {
                // The update is applied as delete-then-add. If the message Id is not numeric,
                // int.Parse throws at the latest on the next lines. The error is logged and
                // nothing is re-added, though the old entry may already have been removed.
                AuthorityDeleted(message.Id);

                var authority = message.UpdatedAuthority.Translate<Authority>();
                authority.Id = int.Parse(message.Id);

                DelegateFromAuthorityAdded(message.UpdatedAuthority.DelegateFromId, authority);
                DelegateToAuthorityAdded(message.UpdatedAuthority.DelegateToId, authority);
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        public void Handle(AuthorityDeleted message)
        {
            try
            {
                AuthorityDeleted(message.Id);
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Add Authority given by delegate when authority is registered
        /// </summary>
        /// <param name="delegateId">The id of the Delegate</param>
        private void DelegateFromAuthorityAdded(string delegateId, Authority authority)
        {
            // Looks up the delegate through the string overload of GetDelegate. UserFrom gets a
            // new lightweight User carrying only Id, UserId, Name and FirstName, not the cached
            // delegate itself. The delegate's AuthorityGivens must be non-null.
            var delegateFrom = GetDelegate(delegateId);

            if (delegateFrom != null)
            {
                authority.UserFrom = new SolnoRia.DataAccess.User()
                {
                    Id = delegateFrom.Id,
                    UserId = delegateFrom.UserId,
                    Name = delegateFrom.Name,
                    FirstName = delegateFrom.FirstName
                };

                delegateFrom.AuthorityGivens.Add(authority);

                delegateFrom.RaiseAuthorityPropertyChange();
            }
        }

        /// <summary>
        /// Add Authority received by delegate when authority is registered
        /// </summary>
        /// <param name="delegateId">The id of the delegate</param>
        private void DelegateToAuthorityAdded(string delegateId, Authority authority)
        {
            // Mirror of DelegateFromAuthorityAdded for the receiving side. It sets UserTo to a
            // lightweight copy and appends the Authority to AuthorityReceives, which must be
            // non-null.
            var delegateTo = GetDelegate(delegateId);

            if (delegateTo != null)
            {
                authority.UserTo = new SolnoRia.DataAccess.User()
                {
                    Id = delegateTo.Id,
                    UserId = delegateTo.UserId,
                    Name = delegateTo.Name,
                    FirstName = delegateTo.FirstName
                };

                delegateTo.AuthorityReceives.Add(authority);

                delegateTo.RaiseAuthorityPropertyChange();
            }
        }

        /// <summary>
        /// Removes the authority from the first delegate whose AuthorityGivens holds that id, then
        /// from the first whose AuthorityReceives holds it. Example: id "12" given by delegate 3 to
        /// delegate 8 is dropped from 3's givens and 8's receives. Each affected delegate raises
        /// its authority change notification.
        /// </summary>
        private void AuthorityDeleted(string authorityId)
        {
            var owner = AllDelegates?.FirstOrDefault(x => x.AuthorityGivens.Any(a => a.Id == int.Parse(authorityId)));
            if (owner != null)
            {
                // SingleOrDefault throws if this delegate holds two givens with the same id; the
                // calling Handle method logs it.
                var authority = owner.AuthorityGivens.SingleOrDefault(x => x.Id == int.Parse(authorityId));
                if (authority != null)
                {
                    owner.AuthorityGivens.Remove(authority);
                    owner.RaiseAuthorityPropertyChange();
                }
            }

            owner = AllDelegates?.FirstOrDefault(x => x.AuthorityReceives.Any(a => a.Id == int.Parse(authorityId)));
            if (owner != null)
            {
                var authority = owner.AuthorityReceives.SingleOrDefault(x => x.Id == int.Parse(authorityId));
                if (authority != null)
                {
                    owner.AuthorityReceives.Remove(authority);
                    owner.RaiseAuthorityPropertyChange();
                }
            }
        }

        #endregion
    }
}
