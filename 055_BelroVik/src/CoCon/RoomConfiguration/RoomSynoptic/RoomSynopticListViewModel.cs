/*
 * Shows the room's synoptics as tabs, one view model per synoptic with one active at a time, and
 * creates, clones, removes and saves them through the synoptic service. Activation loads the room
 * and its units first and then every synoptic. The room's nodes and the units are kept in fields
 * and passed to each view model built later, so creating a synoptic depends on an earlier
 * successful load. Each service call sets IsBusy and clears it when the call ends or fails. Every
 * failure is caught and shown as an alert instead of being thrown.
 */
using Caliburn.Micro;
using CoCon.Client.Framework.Caliburn;
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.Client.Framework.Resources.Localization;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomInitialization;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomSynoptic;
using System;
using System.Linq;

namespace CoCon.RoomConfiguration.RoomSynoptic
{
    public class RoomSynopticListViewModel : Conductor<RoomSynopticViewModel>.Collection.OneActive, IMainScreen, IHandle<LanguageChanged>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IRoomConfigurationService _roomConfigurationService;
        private readonly IRoomInitializationService _roomInitializationService;
        private readonly IRoomSynopticService _roomSynopticService;

        private bool _isBusy;

        /// <summary>
        /// Both stay null until OnActivate loads them, and they are replaced on every activation.
        /// </summary>
        private Room _room;
        private Unit[] _units;

        #region Constructors

        /// <summary>
        /// The services come from IoC rather than from constructor parameters; subscribing to the
        /// aggregator is what routes LanguageChanged messages into Handle.
        /// </summary>
        public RoomSynopticListViewModel()
        {
            SetDisplayName();

            _roomSynopticService = IoC.Get<IRoomSynopticService>();
            _roomConfigurationService = IoC.Get<IRoomConfigurationService>();
            _roomInitializationService = IoC.Get<IRoomInitializationService>();
            _eventAggregator = IoC.Get<IEventAggregator>();
            _eventAggregator.Subscribe(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Raises the change notification on every set, even when the value is unchanged.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        #endregion

        #region IHandle<LanguageChanged> Members

        /// <summary>
        /// Re-reads the localized title so the caption follows a language switch.
        /// </summary>
        public void Handle(LanguageChanged message)
        {
            SetDisplayName();
        }

        #endregion

        #region IMainScreen Members

        public bool HasRibbon
        {
            get { return true; }
        }

        public bool NeedsCentralUnitConnection
        {
            get { return true; }
        }

        #endregion

        #region Private Methods

        private void SetDisplayName()
        {
            DisplayName = Strings.RoomConfig_EditSynoptics;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Reloads on each activation: the old view models are cleared and rebuilt from the server.
        /// Being async void, nothing can propagate to a caller, so every failure has to be handled
        /// here.
        /// </summary>
        protected override async void OnActivate()
        {
            IsBusy = true;

            try
            {
                _room = await _roomConfigurationService.GetRoomAsync();
                _units = await _roomInitializationService.GetUnitsAsync();

                var roomSynoptics = await _roomSynopticService.GetAllRoomSynopticsAsync();

                // Tabs appear in ascending Id order; every new view model gets the same node and
                // unit data.
                Items.Clear();
                Items.AddRange(roomSynoptics.OrderBy(s => s.Id)
                                          .Select(s => new RoomSynopticViewModel(s, _room.Nodes, _units)));

                // With no synoptics, nothing is activated here.
                if (Items.Any())
                {
                    ActivateItem(Items.First());
                }
            }
            catch (Exception)
            {
                // Any of the three loads can fail here, so _room or _units may still be null or
                // still hold the values from an earlier activation.
                TelerikWindowManager.Alert("Error", "Getting synoptics failed.");
            }
            finally
            {
                IsBusy = false;
            }
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The name is "Synoptic" followed by the lowest free number among the current tab names.
        /// ActivateItem also adds the new view model to Items as the active tab.
        /// </summary>
        public async void CreateSynoptic()
        {
            // Without them (every activation so far failed) no synoptic is created on the server.
            if (_room == null || _units == null)
            {
                TelerikWindowManager.Alert("Error", "Getting synoptics failed.");
                return;
            }

            IsBusy = true;

            try
            {
                int ID = GetSynopticIndex(Items.Select(x => x.Info.Name).ToList());
                var synoptic = await _roomSynopticService.CreateRoomSynopticAsync(string.Format("Synoptic{0}", ID));

                IsBusy = false;

                ActivateItem(new RoomSynopticViewModel(synoptic, _room.Nodes, _units));
            }
            catch (Exception)
            {
                IsBusy = false;
                TelerikWindowManager.Alert("Error", "Creating synoptic failed.");
            }
        }

        public async void CloneSynoptic()
        {
            if (ActiveItem != null)
            {
                // The active synoptic's content is read before any server call. The server-created
                // entry only supplies a fresh Id and name, which overwrite the copy's before it is
                // saved, so the clone is a second entry with the same content.
                var clonedSynoptic = ActiveItem.GetRoomSynoptic();

                IsBusy = true;
                
                try
                {
                    int ID = GetSynopticIndex(Items.Select(x => x.Info.Name).ToList());
                    var synoptic = await _roomSynopticService.CreateRoomSynopticAsync(string.Format("Synoptic{0}", ID));

                    clonedSynoptic.Id = synoptic.Id;
                    clonedSynoptic.Name = synoptic.Name;
                    var saveResult = await _roomSynopticService.SaveRoomSynopticAsync(clonedSynoptic);

                    IsBusy = false;

                    // The tab is built from the result the server returns from the save, not from
                    // the local copy.
                    ActivateItem(new RoomSynopticViewModel(saveResult, _room.Nodes, _units));
                }
                catch (Exception)
                {
                    // A failed save leaves the new, empty synoptic on the server (shown at the next
                    // activation).
                    IsBusy = false;
                    TelerikWindowManager.Alert("Error", "Cloning synoptic failed.");
                }
            }
        }

        public async void RemoveSynoptic()
        {
            if (ActiveItem != null)
            {
                IsBusy = true;

                try
                {
                    // The server deletes by the active tab's Info.Id first. The tab is removed
                    // only after that succeeds, so a failed call leaves it in place.
                    await _roomSynopticService.RemoveRoomSynopticAsync(ActiveItem.Info.Id);

                    IsBusy = false;

                    Items.Remove(ActiveItem);

                    if (Items.Any())
                    {
                        // Another tab is activated only when none is active after the removal;
                        // with no tabs left, nothing is activated.
                        if (Items.FirstOrDefault(x => x.IsActive) == null)
                        {
                            ActivateItem(Items.First());
                        }
                    }
                }
                catch (Exception)
                {
                    IsBusy = false;
                    TelerikWindowManager.Alert("Error", "Removing synoptic failed.");
                }
            }
        }

        public async void SaveSynoptic()
        {
            if (ActiveItem != null)
            {
                IsBusy = true;

                try
                {
                    await _roomSynopticService.SaveRoomSynopticAsync(ActiveItem.GetRoomSynoptic());

                    IsBusy = false;

                    // Runs only after the server accepted the save; a failed save skips it.
                    ActiveItem.ClearRoomSynopticChanges();
                }
                catch (Exception)
                {
                    IsBusy = false;
                    TelerikWindowManager.Alert("Error", "Saving synoptic failed.");
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the lowest free ID for a synoptic name.
        /// </summary>
        private int GetSynopticIndex(System.Collections.Generic.List<string> synopticNames)
        {
            //set the maximum count as default
            int ID = synopticNames.Count + 1;
            //define a list for all numbers which are stored in the name
            System.Collections.Generic.List<int> numbers = new System.Collections.Generic.List<int>();
            //fill the list with the integer values which are stored in the name
            foreach (string name in synopticNames)
            {
                int number = 1;
                // Every occurrence of "Synoptic" is removed and the rest must parse as an int, so
                // "Synoptic4" gives 4 while a name like "Hall" adds nothing.
                bool hasInt = int.TryParse(name.Replace("Synoptic", ""), out number);
                if (hasInt)
                {
                    numbers.Add(number);
                }
            }
            //if numbers are found:
            if(numbers.Count > 0)
            {
                //start with 1
                for (int i = 1; i < numbers.Max() + 1; i++)
                {
                    //and check if the number is used
                    if (numbers.All(x => x != i))
                    {
                        //if not, take it and break the search
                        ID = i;
                        break;
                    }
                }
                // Example: names Synoptic1 and Synoptic3 give the numbers 1 and 3; the loop tries
                // 1 to 3 and returns 2. For Synoptic1 and Synoptic2 no gap is found, so the
                // default of Count + 1, here 3, is returned.
                return ID;
            }
            else
            {
                //if no numbers are found, take the default value
                return 1;
            }
        }
        #endregion

    }
}
