/*
 * Drives the dialog that creates or edits one audio routing group. It sorts the available inputs
 * or outputs into per-type buckets on one side and the group's members on the other, and moves the
 * same wrapped put objects between the two. The edit constructor loads an existing group and sets
 * per-type permissions, while the add constructor starts an empty group with a default type. Both
 * constructors hook the members collection and GroupInfo's dirty event only after the initial
 * fill, so loading is not counted as a change. The model listens on the event aggregator only
 * while active, so a closing routing view also closes this dialog.
 */
using Caliburn.Micro;
using CoCon.AudioApplication.Configuration.Routing.AddOrEditGroup.Events;
using CoCon.AudioApplication.Configuration.Routing.Events;
using CoCon.Client.Framework.Caliburn;
using CoCon.Client.Framework.Services.AudioRouting;
using CoCon.Client.Framework.Services.License;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace CoCon.AudioApplication.Configuration.Routing.AddOrEditGroup
{
    /// <summary>
    /// Dialog model for creating or editing one routing group; TPutViewModel wraps a single input or output
    /// (TPut), TGroup is the group view model being edited, and TGroupType is the group type enum, either
    /// AudioInputGroupType or AudioOutputGroupType.
    /// </summary>
    public class AddOrEditGroupViewModel<TPutViewModel, TPut, TGroup, TGroupType> : Screen, IHandle<RoutingViewModelClosing>
        where TPutViewModel : AudioPutViewModel<TPut>, new()
        where TPut : class
        where TGroup : class where TGroupType : struct
    {
        /// <summary>
        /// Set in both constructors; used to subscribe while active and to publish
        /// ActivatedConfigChangesConfirmed after a confirmed save.
        /// </summary>
        IEventAggregator _eventAggregator;

        /// <summary>
        /// Owning configuration; read for its activation state on save and for its existing input
        /// groups when checking ambiance uniqueness.
        /// </summary>
        ConfigurationViewModel _parentConfiguration;
        /// <summary>
        /// Latch for member edits: set by the first CollectionChanged after construction and reset
        /// only by ClearGroupChanges. Moving a put out and back in again still leaves it set.
        /// </summary>
        bool _isCurrentGroupAudioPutsChanged;
        /// <summary>
        /// True only when the edit constructor loaded an Ambiance input group, so switching the
        /// type back to Ambiance is not rejected as a second ambiance group.
        /// </summary>
        readonly bool _isEditingAmbianceInputGroup;

        /// <summary>
        /// Name, type and dirty state of the group being edited. Its DirtyStatusChanged event
        /// re-evaluates CanSave.
        /// </summary>
        public GroupInfo<TGroupType> GroupInfo { get; private set; }

        public bool IsGroupNameChangeable { get; private set; }

        public bool IsGroupTypeChangeable { get; private set; }

        /// <summary>
        /// Set only by the edit constructor, and only Floor input groups set it to true.
        /// SetReadOnly leaves it unchanged.
        /// </summary>
        public bool IsAvailableInputsHidden { get; private set; }

        /// <summary>
        /// Checked by the double-click handlers. For Interpretation input groups it also depends on
        /// the license check.
        /// </summary>
        public bool CanAddAudioInputs { get; private set; }

        public bool CanRemoveAudioInputs { get; private set; }

        public string HeaderOfAvailableAudioPuts { get; private set; }

        public string HeaderOfCurrentGroupAudioPuts { get; private set; }

        /// <summary>
        /// Builds a new filtered collection on every read, holding the same bucket objects. Because
        /// of that it never raises its own change notification, and
        /// ProcessHidingAccordingToGroupType notifies it by hand after changing NeedToHide flags.
        /// </summary>
        public IObservableCollection<AudioPutsViewModel<TPutViewModel, TPut>> GroupedAvailableAudioPutsForDisplay => new BindableCollection<AudioPutsViewModel<TPutViewModel, TPut>>(GroupedAvailableAudioPuts.Where(x => x.NeedToHide == false));

        private IObservableCollection<AudioPutsViewModel<TPutViewModel, TPut>> _groupedAvailableAudioPuts;
        /// <summary>
        /// One bucket per put type name, in the order GetTypeOfAudioPut returns. Hidden buckets
        /// stay in this list, so moving puts back by TypeName still finds them.
        /// </summary>
        public IObservableCollection<AudioPutsViewModel<TPutViewModel, TPut>> GroupedAvailableAudioPuts
        {
            get
            {
                return _groupedAvailableAudioPuts;
			}
            set
            {
                _groupedAvailableAudioPuts = value;
                NotifyOfPropertyChange(() => GroupedAvailableAudioPuts);
            }
        }

        AudioPutsViewModel<TPutViewModel, TPut> _selectedTypeOfGroupedAvailableAudioPuts;
        /// <summary>
        /// Bucket whose puts the Add path reads, using their IsSelected flags.
        /// </summary>
        public AudioPutsViewModel<TPutViewModel, TPut> SelectedTypeOfGroupedAvailableAudioPuts
        {
            get { return _selectedTypeOfGroupedAvailableAudioPuts; }
            set
            {
                _selectedTypeOfGroupedAvailableAudioPuts = value;
                NotifyOfPropertyChange(() => SelectedTypeOfGroupedAvailableAudioPuts);
            }
        }

        IObservableCollection<TPutViewModel> _currentGroupAudioPuts;
        /// <summary>
        /// The group's members. Adding to or removing from this collection trips the change latch
        /// through CurrentGroupAudioPutsChanged.
        /// </summary>
        public IObservableCollection<TPutViewModel> CurrentGroupAudioPuts
        {
            get { return _currentGroupAudioPuts; }
            set
            {
                _currentGroupAudioPuts = value;
                NotifyOfPropertyChange(() => CurrentGroupAudioPuts);
            }
        }

        /// <summary>
        /// True for the constructor that loads an existing group and false for the add constructor.
        /// Member changes alone can enable Save only in edit mode.
        /// </summary>
        private readonly bool isEditModel;

        public bool CanSave
        {
            get
            {
                // Floor input groups can never be saved. Otherwise a dirty GroupInfo is enough.
                // For a clean GroupInfo, Save needs both a member change and edit mode, so a new
                // group whose name and type were never touched stays unsaveable even after puts
                // are added.
                if (typeof(TGroupType) == typeof(AudioInputGroupType) && (AudioInputGroupType)Enum.Parse(typeof(AudioInputGroupType), GroupInfo.GroupType.ToString()) == AudioInputGroupType.Floor)
                {
                    return false;
                }
                else
                {
                    if (!GroupInfo.HasDirtied)
                    {
                        return _isCurrentGroupAudioPutsChanged && isEditModel;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// Swallows exactly one call to OnGroupTypeSelectionChanged. It is set just before
        /// GroupType is reverted, because that assignment can feed back into the selection and
        /// re-enter the handler.
        /// </summary>
        private bool _setBackGroupType;

        /// <summary>
        /// Compares the generic argument itself, so the result is fixed for each closed generic
        /// type.
        /// </summary>
        private bool IsAudioInputGroup
        {
            get
            {
                return typeof(TGroupType) == typeof(AudioInputGroupType);
            }
        }

        private AudioInputGroupType InputGroupType
        {
            get
            {
                // Converts TGroupType to AudioInputGroupType by its enum name. Use it only when
                // IsAudioInputGroup is true, since Enum.Parse throws for a name it does not know.
                return (AudioInputGroupType)Enum.Parse(typeof(AudioInputGroupType), GroupInfo.GroupType.ToString());
            }
        }

        /// <summary>
        /// Assigned only by the edit constructor; it is read only for the Interpretation license
        /// check.
        /// </summary>
        readonly ILicenseService _licenseService;
        /// <summary>
        /// Edit mode. The puts already in the group move to CurrentGroupAudioPuts, and every other
        /// available put goes to its type bucket. The read-only override runs after the type switch
        /// so that it wins over the per-type settings. The collection and dirty handlers are
        /// attached last, so the initial moves do not trip the change latch.
        /// </summary>
        public AddOrEditGroupViewModel(bool readOnly, TGroup groupViewModel, IEnumerable<TPut> allAvailableAudioInputs, ConfigurationViewModel parent)
        {
            _eventAggregator = IoC.Get<IEventAggregator>();
            _licenseService = IoC.Get<ILicenseService>();
            _parentConfiguration = parent;

            CurrentGroupAudioPuts = new BindableCollection<TPutViewModel>();

            GroupedAvailableAudioPuts = new BindableCollection<AudioPutsViewModel<TPutViewModel, TPut>>();

            isEditModel = true;

            // The group argument is tried as an input group and then as an output group. If it is
            // neither, GroupInfo is never set.
            InputGroupViewModel inputGroupViewModel = groupViewModel as InputGroupViewModel;

            if (inputGroupViewModel != null)
            {
                HeaderOfAvailableAudioPuts = LocalizationProvider.GetLocalizedValue<string>("AudioRouting_AvailableAudioInputs");
                HeaderOfCurrentGroupAudioPuts = LocalizationProvider.GetLocalizedValue<string>("AudioRouting_AudioInputsInGroup");

                // TGroupType is generic, so the concrete group type is turned into TGroupType through its name
                // string rather than a direct cast.
                GroupInfo = new GroupInfo<TGroupType>(inputGroupViewModel.InputGroupDisplayName, (TGroupType)Enum.Parse(typeof(TGroupType), inputGroupViewModel.AudioInputGroupType.ToString()), _parentConfiguration);

                InitGroupedAvailableAudioPuts(allAvailableAudioInputs, inputGroupViewModel.AudioInputs);

                switch (inputGroupViewModel.AudioInputGroupType)
                {
                    case AudioInputGroupType.Floor:
                        CanAddAudioInputs = false;
                        CanRemoveAudioInputs = false;
                        IsAvailableInputsHidden = true;
                        IsGroupNameChangeable = false;
                        IsGroupTypeChangeable = false;
                        break;
                    case AudioInputGroupType.Interpretation:
                        CanAddAudioInputs = _licenseService.ValidateLicense(LicenseModule.Interpretation);
                        CanRemoveAudioInputs = true;
                        IsAvailableInputsHidden = false;
                        IsGroupNameChangeable = false;
                        IsGroupTypeChangeable = false;
                        // Interpretation groups hide the Auxiliary, Sine and Seat buckets; the
                        // hidden puts stay in their buckets.
                        GroupedAvailableAudioPuts.Where(x => x.TypeName == "Auxiliary" || x.TypeName == "Sine" || x.TypeName == "Seat")
                            .Apply(x => x.NeedToHide = true);
                        break;
                    case AudioInputGroupType.Language:
                        CanAddAudioInputs = true;
                        CanRemoveAudioInputs = true;
                        IsAvailableInputsHidden = false;
                        IsGroupNameChangeable = true;
                        IsGroupTypeChangeable = true;
                        break;
                    case AudioInputGroupType.Ambiance:
                        CanAddAudioInputs = true;
                        CanRemoveAudioInputs = true;
                        IsAvailableInputsHidden = false;
                        IsGroupNameChangeable = true;
                        IsGroupTypeChangeable = true;
                        GroupedAvailableAudioPuts.Where(x => x.TypeName == "Auxiliary" || x.TypeName == "Sine" || x.TypeName == "Seat")
                            .Apply(x => x.NeedToHide = true);
                        // Recorded so that OnGroupTypeSelectionChanged allows this group to keep
                        // or regain the Ambiance type.
                        _isEditingAmbianceInputGroup = true;
                        break;
                }
            }

            OutputGroupViewModel outputGroupViewModel = groupViewModel as OutputGroupViewModel;

            if (outputGroupViewModel != null)
            {
                HeaderOfAvailableAudioPuts = LocalizationProvider.GetLocalizedValue<string>("AudioRouting_AvailableAudioOutputs");
                HeaderOfCurrentGroupAudioPuts = LocalizationProvider.GetLocalizedValue<string>("AudioRouting_AudioOutputsInGroup");

                GroupInfo = new GroupInfo<TGroupType>(outputGroupViewModel.OutputGroupDisplayName, (TGroupType)Enum.Parse(typeof(TGroupType), outputGroupViewModel.AudioOutputGroupType.ToString()), _parentConfiguration);

                // The parameter named for inputs carries the outputs on this path.
                InitGroupedAvailableAudioPuts(allAvailableAudioInputs, outputGroupViewModel.AudioOutputs);

                // Output groups can never change type; only the name permission varies with the
                // type.
                CanAddAudioInputs = true;
                CanRemoveAudioInputs = true;
                IsAvailableInputsHidden = false;
                IsGroupTypeChangeable = false;

                switch (outputGroupViewModel.AudioOutputGroupType)
                {
                    case AudioOutputGroupType.Floor:
                        IsGroupNameChangeable = false;
                        break;
                    case AudioOutputGroupType.Loop:
                        IsGroupNameChangeable = false;
                        // Loop output groups hide only the Seat bucket.
                        GroupedAvailableAudioPuts.Where(x => x.TypeName == "Seat").Apply(x => x.NeedToHide = true);
                        break;
                    case AudioOutputGroupType.User:
                        IsGroupNameChangeable = true;
                        break;
                }
            }

            // Clears the add, remove, name and type permissions after the switch has set them, so
            // a read-only dialog shows the group but cannot change it.
            if (readOnly)
            {
                SetReadOnly();
            }

            // First() needs at least one visible bucket; for example, an Interpretation group
            // still shows every bucket except Auxiliary, Sine and Seat.
            SelectedTypeOfGroupedAvailableAudioPuts = GroupedAvailableAudioPutsForDisplay.First();

            CurrentGroupAudioPuts.CollectionChanged += CurrentGroupAudioPutsChanged;
            GroupInfo.DirtyStatusChanged += GroupInfoChanged;
        }

        void SetReadOnly()
        {
            CanAddAudioInputs = false;
            CanRemoveAudioInputs = false;
            IsGroupNameChangeable = false;
            IsGroupTypeChangeable = false;
        }


        /// <summary>
        /// Add mode. The name starts empty, input groups default to Language and output groups to
        /// User. Passing null for the members sends every put to its bucket. Edit-only fields such
        /// as the license service and the ambiance flag keep their defaults.
        /// </summary>
        public AddOrEditGroupViewModel(IEnumerable<TPut> audioPuts, ConfigurationViewModel parent)
        {
            _eventAggregator = IoC.Get<IEventAggregator>();

            _parentConfiguration = parent;

            CurrentGroupAudioPuts = new BindableCollection<TPutViewModel>();

            GroupedAvailableAudioPuts = new BindableCollection<AudioPutsViewModel<TPutViewModel, TPut>>();

            IsGroupNameChangeable = true;
            IsGroupTypeChangeable = true;
            CanAddAudioInputs = true;
            CanRemoveAudioInputs = true;
            IsAvailableInputsHidden = false;

            isEditModel = false;

            if (typeof(TGroupType) == typeof(AudioInputGroupType))
            {
                HeaderOfAvailableAudioPuts = LocalizationProvider.GetLocalizedValue<string>("AudioRouting_AvailableAudioInputs");
                HeaderOfCurrentGroupAudioPuts = LocalizationProvider.GetLocalizedValue<string>("AudioRouting_AudioInputsInGroup");
                // The default type goes through its name string because TGroupType is only known
                // to be a struct.
                GroupInfo = new GroupInfo<TGroupType>("", (TGroupType)Enum.Parse(typeof(TGroupType), AudioInputGroupType.Language.ToString()), _parentConfiguration);
            }
            else if (typeof(TGroupType) == typeof(AudioOutputGroupType))
            {
                HeaderOfAvailableAudioPuts = LocalizationProvider.GetLocalizedValue<string>("AudioRouting_AvailableAudioOutputs");
                HeaderOfCurrentGroupAudioPuts = LocalizationProvider.GetLocalizedValue<string>("AudioRouting_AudioOutputsInGroup");
                GroupInfo = new GroupInfo<TGroupType>("", (TGroupType)Enum.Parse(typeof(TGroupType), AudioOutputGroupType.User.ToString()), _parentConfiguration);
            }

            // T is given as TPut only so the generic call compiles; the null second argument skips
            // the member-matching loop.
            InitGroupedAvailableAudioPuts<TPut>(audioPuts, null);

            SelectedTypeOfGroupedAvailableAudioPuts = GroupedAvailableAudioPutsForDisplay.First();

            CurrentGroupAudioPuts.CollectionChanged += CurrentGroupAudioPutsChanged;
            GroupInfo.DirtyStatusChanged += GroupInfoChanged;
        }

        protected override void OnActivate()
        {
            // Subscribing on activation and unsubscribing on deactivation means Handle only fires
            // while the dialog is active.
            _eventAggregator.Subscribe(this);
            base.OnActivate();
        }

        protected override void OnDeactivate(bool close)
        {
            _eventAggregator.Unsubscribe(this);
            base.OnDeactivate(close);
        }

        public void OnGroupTypeSelectionChanged(SelectionChangedEventArgs e)
        {
            // Consumes the echo raised by reverting GroupType below and resets the flag for the
            // next real change.
            if (_setBackGroupType)
            {
                _setBackGroupType = false;
                return;
            }

            // The first selection in a combo box has no removed item, so it is ignored here; only
            // a real change from one type to another goes on.
            if (e.AddedItems.Count > 0 && e.RemovedItems.Count > 0)
            {
                object originalType = e.RemovedItems[0];
                object newType = e.AddedItems[0];

                // Only input groups react. Output groups cannot change type once loaded, so their
                // type combo needs no handling here.
                if (typeof(TGroupType) == typeof(AudioInputGroupType))
                {
                    // Rejects switching to Ambiance while the configuration already has an
                    // ambiance input group, unless this dialog opened that same group.
                    if (_isEditingAmbianceInputGroup == false && (AudioInputGroupType)Enum.Parse(typeof(AudioInputGroupType), newType.ToString()) == AudioInputGroupType.Ambiance)
                    {
                        if (_parentConfiguration.RoutingViewModel.InputGroups.Any(x => x.AudioInputGroupType == AudioInputGroupType.Ambiance))
                        {
                            TelerikWindowManager.Alert("Alert", "There is an ambiance group in current configuration, you cannot add one more!");
                            _setBackGroupType = true;
                            GroupInfo.GroupType = (TGroupType)originalType;
                            return;
                        }
                    }

                    // With no members, only the bucket visibility needs updating; otherwise the
                    // user must agree to send every member back to its bucket first.
                    if (CurrentGroupAudioPuts.Count == 0)
                    {
                        ProcessHidingAccordingToGroupType();
                    }
                    else
                    {
                        TelerikWindowManager.Confirm("Confirm", "Do you really want to change the type, the current group's inputs will be cleared?", () =>
                        {
                            // Iterates over a copy because the loop removes from
                            // CurrentGroupAudioPuts. Each member is deselected so it does not
                            // arrive pre-selected in its bucket.
                            foreach (TPutViewModel item in CurrentGroupAudioPuts.ToList())
                            {
                                GroupedAvailableAudioPuts.First(x => x.TypeName == item.TypeName).AudioPuts.Add(item);
                                item.IsSelected = false;
                                CurrentGroupAudioPuts.Remove(item);
                            }

                            ProcessHidingAccordingToGroupType();
                        }, () =>
                        {
                            // Declining restores the previous type; the flag stops that restore
                            // from running this handler a second time.
                            _setBackGroupType = true;
                            GroupInfo.GroupType = (TGroupType)originalType;
                        });
                    }
                }
            }
        }

        public void Add()
        {
            AddSelectedAudioPutToCurrentGroup();
        }

        public void Remove()
        {
            RemoveSelectedAudioPutFromCurrentGroup();
        }

        /// <summary>
        /// Copies the list control's selection into each member's IsSelected flag, because
        /// RemoveSelectedAudioPutFromCurrentGroup works from those flags. Items are matched by
        /// Name, so with duplicate names only the first match is updated.
        /// </summary>
        public void OnCurrentGroupAudioPutsSelectionChanged(SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                foreach (var item in e.RemovedItems)
                {
                    var putItem = CurrentGroupAudioPuts.FirstOrDefault(x => x.Name == ((TPutViewModel)item).Name);
                    if (putItem != null)
                    {
                        putItem.IsSelected = false;
                    }
                }
            }

            if (e.AddedItems.Count > 0)
            {
                foreach (var item in e.AddedItems)
                {
                    var putItem = CurrentGroupAudioPuts.FirstOrDefault(x => x.Name == ((TPutViewModel)item).Name);
                    if (putItem != null)
                    {
                        putItem.IsSelected = true;
                    }
                }
            }
        }

        /// <summary>
        /// A failed name check leaves the dialog open. When the configuration is activated, the
        /// user must confirm; declining passes no callback, so the dialog simply stays open. On
        /// success the dialog result is set first, the change state is cleared, and then the dialog
        /// closes.
        /// </summary>
        public void Save(object sender)
        {
            if (!GroupInfo.ValidateGroupName())
            {
                return;
            }

            if (_parentConfiguration.ConfigurationInfo.IsActivated)
            {
                TelerikWindowManager.Confirm("Confirm", "Saving the changes will interrupt the audio. Do you want to continue?", () =>
                {
                    SetDialogResultToTrue(sender);
                    ClearGroupChanges();
                    TryClose();

                    // The activation state is read again when the user confirms, not when the
                    // prompt opened.
                    if (_parentConfiguration.ConfigurationInfo.IsActivated)
                    {
                        _eventAggregator.PublishOnUIThreadAsync(new ActivatedConfigChangesConfirmed());
                    }
                }, null);
            }
            else
            {
                SetDialogResultToTrue(sender);
                ClearGroupChanges();
                TryClose();
            }
        }

        public void SaveIsEnabledChanged(object sender)
        {

        }

        /// <summary>
        /// Clears the change state and closes without setting a dialog result.
        /// </summary>
        public void Cancel()
        {
            ClearGroupChanges();
            TryClose();
        }


        /// <summary>
        /// Walks up from the clicked element to the hosting RadWindow, so the sender must sit
        /// inside one.
        /// </summary>
        void SetDialogResultToTrue(object sender)
        {
            (sender as System.Windows.DependencyObject).ParentOfType<RadWindow>().DialogResult = true;
        }

        /// <summary>
        /// Wraps every available put in a TPutViewModel and creates one empty bucket per type name. Puts
        /// already in the group go to CurrentGroupAudioPuts and all others go to their type's
        /// bucket.
        /// </summary>
        void InitGroupedAvailableAudioPuts<T>(IEnumerable<TPut> allAvailableAudioPuts, IEnumerable<T> needToRemoveAudioPuts)
        {
            // Wraps each available put. These wrappers are the objects that later move between the
            // buckets and CurrentGroupAudioPuts.
            BindableCollection<TPutViewModel> audioPuts = new BindableCollection<TPutViewModel>();

            foreach (var audioPut in allAvailableAudioPuts)
            {
                TPutViewModel put = new TPutViewModel
                {
                    AudioPut = audioPut
                };

                audioPuts.Add(put);
            }

            // Every known type gets a bucket, including empty ones, so later moves by TypeName can
            // find their target.
            List<string> types = GetTypeOfAudioPut();
            foreach (string t in types)
            {
                GroupedAvailableAudioPuts.Add(new AudioPutsViewModel<TPutViewModel, TPut>(t, new List<TPutViewModel>()));
            }

            if (needToRemoveAudioPuts != null)
            {
                foreach (T putItem in needToRemoveAudioPuts)
                {
                    TPutViewModel put = new TPutViewModel
                    {
                        AudioPut = putItem as TPut
                    };

                    // Matches by Name, not by reference, because the group's puts and the
                    // available puts are separate lists. For example, with A, B and C available
                    // and B in the group, B goes to the members and A and C go to their buckets. A
                    // group member with no matching available put is dropped.
                    var audioPut = audioPuts.SingleOrDefault(x => x.Name == put.Name);

                    if (audioPut != null)
                    {
                        CurrentGroupAudioPuts.Add(audioPut);
                        audioPuts.Remove(audioPut);
                    }
                }
            }

            foreach (TPutViewModel item in audioPuts)
            {
                // First() assumes each put's TypeName is one of the names from GetTypeOfAudioPut.
                GroupedAvailableAudioPuts.First(x => x.TypeName == item.TypeName).AudioPuts.Add(item);
            }
        }

        /// <summary>
        /// Called only on the input-type path. Ambiance hides the Seat, Sine and Auxiliary buckets,
        /// and any other type shows them again. That includes Interpretation, which the edit
        /// constructor hides them for.
        /// </summary>
        void ProcessHidingAccordingToGroupType()
        {
            var groupType = GroupInfo.GroupType;
            if (groupType.Equals(Enum.Parse(typeof(TGroupType), AudioInputGroupType.Ambiance.ToString())))
            {
                GroupedAvailableAudioPuts.Where(x => x.TypeName == "Seat" || x.TypeName == "Sine" || x.TypeName == "Auxiliary")
                    .Apply(x => x.NeedToHide = true);
            }
            else
            {
                GroupedAvailableAudioPuts.Where(x => x.TypeName == "Seat" || x.TypeName == "Sine" || x.TypeName == "Auxiliary")
                    .Apply(x => x.NeedToHide = false);
            }

            // The guard keeps First() from throwing when every bucket is hidden. The display list
            // is then announced by hand because it is computed on every read.
            if (GroupedAvailableAudioPutsForDisplay.Count > 0)
            {
                SelectedTypeOfGroupedAvailableAudioPuts = GroupedAvailableAudioPutsForDisplay.First();
                NotifyOfPropertyChange(() => GroupedAvailableAudioPutsForDisplay);
            }
        }

        void CurrentGroupAudioPutsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only the first change raises the CanSave notification; later changes see the latch
            // already set.
            if (_isCurrentGroupAudioPutsChanged == false)
            {
                _isCurrentGroupAudioPutsChanged = true;

                NotifyOfPropertyChange(() => CanSave);
            }
        }

        /// <summary>
        /// Re-evaluates CanSave whenever GroupInfo reports that its dirty state changed.
        /// </summary>
        void GroupInfoChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanSave);
        }

        /// <summary>
        /// Resets both inputs of CanSave, so reopening or reusing GroupInfo starts clean.
        /// </summary>
        void ClearGroupChanges()
        {
            GroupInfo.ClearTheDirty();
            _isCurrentGroupAudioPutsChanged = false;
        }


        /// <summary>
        /// Closes this dialog when the routing view announces that it is closing.
        /// </summary>
        public void Handle(RoutingViewModelClosing message)
        {
            TryClose();
        }

        public void OnAudioPutsMouseDoubleClick(MouseButtonEventArgs e)
        {
            // Acts only when the double-click lands on an item's text, not on empty list space or
            // a scrollbar. These handlers check the permission themselves before moving anything.
            if (e.OriginalSource is TextBlock)
            {
                if (!CanAddAudioInputs)
                {
                    return;
                }

                AddSelectedAudioPutToCurrentGroup();
            }
        }

        public void OnCurrentGroupAudioPutsMouseDoubleClick(MouseButtonEventArgs e)
        {
            if (e.OriginalSource is TextBlock)
            {
                if (!CanRemoveAudioInputs)
                {
                    return;
                }

                RemoveSelectedAudioPutFromCurrentGroup();
            }
        }

        void AddSelectedAudioPutToCurrentGroup()
        {
            // Takes the selected puts of the current bucket only; selections in hidden or other
            // buckets are ignored. The ToList copy lets the loop remove from that bucket.
            List<TPutViewModel> selected = SelectedTypeOfGroupedAvailableAudioPuts.AudioPuts.Where(x => x.IsSelected).ToList();
            // Interpretation input groups hold at most one member. For example, 1 current plus 1
            // selected gives 2, which is more than 1, so the user is alerted and nothing moves;
            // with 0 current and 2 selected the move is also refused.
            if (IsAudioInputGroup && InputGroupType == AudioInputGroupType.Interpretation)
            {
                if (CurrentGroupAudioPuts.Count + selected.Count > 1)
                {
                    TelerikWindowManager.Alert("Alert", "Only 1 Dante channel can be assigned to interpretation language group!");
                    return;
                }
            }

            foreach (TPutViewModel item in selected)
            {
                CurrentGroupAudioPuts.Add(item);
                item.IsSelected = false;
                SelectedTypeOfGroupedAvailableAudioPuts.AudioPuts.Remove(item);
            }
        }

        void RemoveSelectedAudioPutFromCurrentGroup()
        {
            // Each selected member returns to the bucket that matches its TypeName, even if that
            // bucket is hidden, and is deselected.
            foreach (TPutViewModel item in CurrentGroupAudioPuts.Where(x => x.IsSelected).ToList())
            {
                GroupedAvailableAudioPuts.First(x => x.TypeName == item.TypeName).AudioPuts.Add(item);
                item.IsSelected = false;
                CurrentGroupAudioPuts.Remove(item);
            }
        }

        /// <summary>
        /// Returns the distinct display names in enum declaration order. Several enum values can
        /// map to the same name, and the Contains check keeps just one bucket per name. Any other
        /// TPut gives an empty list.
        /// </summary>
        private List<string> GetTypeOfAudioPut()
        {
            List<string> types = new List<string>();

            if (typeof(TPut) == typeof(AudioInput))
            {
                foreach (object type in Enum.GetValues(typeof(AudioInputType)))
                {
                    string typeName = AudioInputViewModel<AudioInput>.GetTypeName((AudioInputType)type);
                    if (!types.Contains(typeName))
                    {
                        types.Add(typeName);
                    }
                }
            }
            else if (typeof(TPut) == typeof(AudioOutput))
            {
                foreach (object type in Enum.GetValues(typeof(AudioOutputType)))
                {
                    string typeName = AudioOutputViewModel<AudioOutput>.GetTypeName((AudioOutputType)type);
                    if (!types.Contains(typeName))
                    {
                        types.Add(typeName);
                    }
                }
            }

            return types;
        }
    }
}
