/*
 * Screen for assigning interpretation booths in the current room. On activation it loads the room
 * once and builds two child view models: the booth list, and the list of interpretation-capable
 * nodes that no booth uses. The booth list must exist before the node list, because the node query
 * asks it which nodes are associated. After that, BoothAdded, BoothDeleted and BoothUpdated
 * messages from the event aggregator change the booth list and then recompute the unassigned
 * nodes. Leaving the screen asks the synoptic service to update the master synoptic.
 */
using System;
using System.Linq;
using Autofac;
using Caliburn.Micro;
using CoCon.Client.Framework.Caliburn;
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.Client.Framework.Mapping;
using CoCon.Client.Framework.Resources.Localization;
using CoCon.Client.Framework.Services.EventPublisher;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomInitialization;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomSynoptic;
using Node = CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration.Node;
using Capability = CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration.Capability;
using CoCon.RoomConfiguration.EditBooth.BoothConfiguration;
using Desk = CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration.Desk;

namespace CoCon.RoomConfiguration.EditBooth
{
    public class BoothConfigurationViewModel : Screen,
        IMainScreen,
        IHandle<BoothAdded>,
        IHandle<BoothDeleted>,
        IHandle<BoothUpdated>, IHandle<LanguageChanged>
    {
        private readonly IEventAggregator _eventAggregator;
        private BoothsViewModel _booths;
        private bool _isBusy;
        /// <summary>
        /// Loaded once per activation. The booth messages update Booths but never this room's node
        /// list.
        /// </summary>
        private Room _room;
        private UnassignedLinguaNodesViewModel _unassignedLinguaNodes;
        protected IRoomConfigurationService RoomConfigurationService;
        protected IRoomInitializationService RoomInitializationService;
        protected IRoomSynopticService roomSynopticService;

        public BoothConfigurationViewModel(IRoomConfigurationService roomConfigurationService,
            IRoomInitializationService roomInitializationService,
            IRoomSynopticService roomSynopticService,
            IEventAggregator eventAggregator)
        {
            SetDisplayName();
            RoomConfigurationService = roomConfigurationService;
            RoomInitializationService = roomInitializationService;
            this.roomSynopticService = roomSynopticService;
            _eventAggregator = eventAggregator;
            // Subscribed here and never unsubscribed in this class, so the handlers can run before
            // the first activation, while Booths is still null.
            _eventAggregator.Subscribe(this);
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        public BoothsViewModel Booths
        {
            get { return _booths; }
            set
            {
                _booths = value;
                NotifyOfPropertyChange(() => Booths);
            }
        }

        public UnassignedLinguaNodesViewModel UnassignedLinguaNodes
        {
            get { return _unassignedLinguaNodes; }
            set
            {
                _unassignedLinguaNodes = value;
                NotifyOfPropertyChange(() => UnassignedLinguaNodes);
            }
        }

        /// <summary>
        /// Nodes with any Interpretation capability that Booths does not report as associated. This
        /// needs both _room and _booths, so it is only valid after OnActivate has set them.
        /// </summary>
        private System.Collections.Generic.ICollection<Node> UnassignedLinguaNodesInRoom
        {
            get
            {
                return _room.Nodes.Where(o => o.Capabilities.Any(x =>
                                                  x.Type == Capability.Interpretation) &&
                                              !_booths.IsAssociated(o.Id)).ToList();
            }
        }

        public void Handle(BoothAdded message)
        {
            // Booths is updated first so IsAssociated sees the new desks before the unassigned
            // list is rebuilt. Message desks are mapped to the Desk type Booths uses. Before
            // activation both view models are null; the null-conditional call then skips its
            // argument too, so the room is not read while unset.
            Booths?.AddBooth(message.Booth, message.Desks.Select(o => o.Translate<Desk>()).ToArray());
            UnassignedLinguaNodes?.RefreshNodes(UnassignedLinguaNodesInRoom);
        }

        public void Handle(BoothDeleted message)
        {
            // Removing the booth first frees its nodes, so they reappear in the refreshed
            // unassigned list.
            Booths?.RemoveBooth(message.Booth);
            UnassignedLinguaNodes?.RefreshNodes(UnassignedLinguaNodesInRoom);
        }

        public void Handle(BoothUpdated message)
        {
            // Same order as for an added booth: replace the booth's desks, then recompute which
            // nodes are unassigned.
            Booths?.UpdateBooth(message.Booth, message.Desks.Select(o => o.Translate<Desk>()).ToArray());
            UnassignedLinguaNodes?.RefreshNodes(UnassignedLinguaNodesInRoom);
        }

        /// <summary>
        /// Constant answers for the main screen: no ribbon is shown, and the screen needs a central
        /// unit connection.
        /// </summary>
        public bool HasRibbon
        {
            get { return false; }
        }

        public bool NeedsCentralUnitConnection
        {
            get { return true; }
        }

        /// <summary>
        /// async void, so failures cannot reach a caller: any load error shows an alert, and
        /// finally always clears IsBusy. Booths is built before UnassignedLinguaNodes because that
        /// list's query calls Booths.IsAssociated.
        /// </summary>
        protected override async void OnActivate()
        {
            try
            {
                base.OnActivate();
                IsBusy = true;
                _room = await RoomConfigurationService.GetRoomAsync();
                Booths = new BoothsViewModel(RoomConfigurationService, _room.Booths);
                UnassignedLinguaNodes = new UnassignedLinguaNodesViewModel(RoomConfigurationService,
                    UnassignedLinguaNodesInRoom);
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert("Error", "Load data failed");
            }
            finally
            {
                IsBusy = false;
            }
        }

        protected override void OnDeactivate(bool close)
        {
            try
            {
                base.OnDeactivate(close);
                // Leaving the screen refreshes the master synoptic. Errors are only written to the
                // console and not rethrown, so deactivation still completes.
                roomSynopticService.UpdateMasterSynoptic();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        private void SetDisplayName()
        {
            DisplayName = Strings.RoomConfig_EditBooths;
        }

        /// <summary>
        /// The title comes from localized strings, so it is read again when the UI language
        /// changes.
        /// </summary>
        public void Handle(LanguageChanged message)
        {
            SetDisplayName();
        }
    }
}
