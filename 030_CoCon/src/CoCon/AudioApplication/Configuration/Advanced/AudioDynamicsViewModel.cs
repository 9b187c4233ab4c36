/*
 * Edits which delegate seats have audio dynamics disabled by splitting the room's seats into two
 * lists, one for enabled and one for disabled. OnActivate fills both lists from the room
 * configuration and the routing service's disabled set. The list-box selection handlers copy the
 * selection into SeatModel.IsSelected, which the CanAdd and CanRemove guards read. Add and Remove
 * move the selected seats between the lists. Save sends the disabled seat Ids and the all-seats
 * flag back to the routing service, then closes the screen. Both services are resolved from the
 * IoC container when the screen is constructed, so they must be registered before then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using Caliburn.Micro;
using CoCon.Client.Framework.Services.AudioRouting;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using Node = CoCon.Client.Framework.Services.AudioRouting.Node;

namespace CoCon.AudioApplication.Configuration.Advanced
{
    public class AudioDynamicsViewModel : Screen
    {
        private readonly IRoomConfigurationService _roomConfigurationService;
        private readonly IAudioRoutingService _audioRoutingService;

        private IObservableCollection<SeatModel> _dynamicEnabledSeats;
        /// <summary>
        /// Setting this also raises CanAdd, because that guard reads this collection; the value
        /// stays null until OnActivate assigns it.
        /// </summary>
        public IObservableCollection<SeatModel> DynamicEnabledSeats
        {
            get { return _dynamicEnabledSeats; }
            set
            {
                _dynamicEnabledSeats = value;
                NotifyOfPropertyChange(() => DynamicEnabledSeats);
                NotifyOfPropertyChange(() => CanAdd);
            }
        }
        
        private IObservableCollection<SeatModel> _dynamicDisabledSeats;
        public IObservableCollection<SeatModel> DynamicDisabledSeats
        {
            get { return _dynamicDisabledSeats; }
            set
            {
                _dynamicDisabledSeats = value;
                NotifyOfPropertyChange(() => DynamicDisabledSeats);
                NotifyOfPropertyChange(() => CanRemove);
            }
        }

        private bool _disableAllDelegateDynamics;
        /// <summary>
        /// CanEdit is the inverse of this flag, so it is re-raised whenever the flag changes.
        /// </summary>
        public bool DisableAllDelegateDynamics
        {
            get { return _disableAllDelegateDynamics; }
            set
            {
                _disableAllDelegateDynamics = value;
                NotifyOfPropertyChange(() => DisableAllDelegateDynamics);
                NotifyOfPropertyChange(() => CanEdit);
            }
        }

        /// <summary>
        /// Under the Caliburn.Micro naming convention, this guard enables the Add action whenever
        /// at least one seat in the enabled list is selected.
        /// </summary>
        public bool CanAdd
        {
            get
            {
                return DynamicEnabledSeats.Any(x => x.IsSelected);
            }
        }

        public bool CanRemove
        {
            get
            {
                return DynamicDisabledSeats.Any(x => x.IsSelected);
            }
        }

        public bool CanEdit
        {
            get
            {
                return !DisableAllDelegateDynamics;
            }
        }

        public AudioDynamicsViewModel()
        {
            _roomConfigurationService = IoC.Get<IRoomConfigurationService>();
            _audioRoutingService = IoC.Get<IAudioRoutingService>();
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            // Takes a snapshot of the room; only its Seat nodes are used below.
            var roomConfiguration = _roomConfigurationService.GetRoom();
            var dynamics = _audioRoutingService.GetDelegateSeatsWithDisabledDynamics();
            // When the service returns null, the lists are not assigned and keep their previous
            // values, which are null on first activation.
            if (dynamics != null)
            {
                // Each Seat node goes into exactly one of the two lists, depending on whether its
                // Id is in dynamics.Seats; seat 7 appears as "Seat 7". Fresh models are built on
                // every activation, so earlier selections are lost.
                DynamicEnabledSeats = new BindableCollection<SeatModel>(roomConfiguration.Nodes.OfType<Seat>().Where(x => !dynamics.Seats.Contains(x.Id)).Select(x => new SeatModel { Id = x.Id, Name = string.Format("Seat {0}", x.Id), IsSelected = false }));
                DynamicDisabledSeats = new BindableCollection<SeatModel>(roomConfiguration.Nodes.OfType<Seat>().Where(x => dynamics.Seats.Contains(x.Id)).Select(x => new SeatModel { Id = x.Id, Name = string.Format("Seat {0}", x.Id), IsSelected = false }));
                DisableAllDelegateDynamics = dynamics.DisableDynamicsOfAllSeats;
            }
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
        }
        public void Cancel()
        {
            TryClose();
        }

        /// <summary>
        /// Only the disabled list is sent, so a seat counts as enabled simply by being absent from
        /// it. TryClose runs only after the await completes; if the call throws, the screen stays
        /// open.
        /// </summary>
        public async Task Save()
        {
            await _audioRoutingService.SetDelegateSeatsWithDisabledDynamicsAsync(new DelegateSeatsWithDisabledDynamicsModel
            {
                Seats = DynamicDisabledSeats.Select(x => x.Id).ToArray(),
                DisableDynamicsOfAllSeats = DisableAllDelegateDynamics
            });
            TryClose();
        }

        /// <summary>
        /// SeatModel raises no change notifications, so CanAdd must be re-raised by hand after
        /// IsSelected is updated. Deselections are applied before selections.
        /// </summary>
        public void OnDynamicEnabledSeatsSelectionChanged(SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                foreach (var i in e.RemovedItems.OfType<SeatModel>())
                {
                    var item = i;
                    item.IsSelected = false;
                }
            }
            if (e.AddedItems.Count > 0)
            {
                foreach (var i in e.AddedItems.OfType<SeatModel>())
                {
                    var item = i;
                    item.IsSelected = true;
                }
            }
            NotifyOfPropertyChange(() => CanAdd);
        }

        /// <summary>
        /// Does the same for the disabled list and refreshes the CanRemove guard.
        /// </summary>
        public void OnDynamicDisabledSeatsSelectionChanged(SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                foreach (var i in e.RemovedItems.OfType<SeatModel>())
                {
                    var item = i;
                    item.IsSelected = false;
                }
            }
            if (e.AddedItems.Count > 0)
            {
                foreach (var i in e.AddedItems.OfType<SeatModel>())
                {
                    var item = i;
                    item.IsSelected = true;
                }
            }
            NotifyOfPropertyChange(() => CanRemove);
        }

        public void Add()
        {
            // Walks backwards so that removing index i leaves the indices still to visit
            // unchanged; with 3 seats selected at indices 2 and 0, index 2 is removed first and
            // index 0 is still correct.
            for(int i = DynamicEnabledSeats.Count -1; i >= 0; i--)
            {
                if (DynamicEnabledSeats[i].IsSelected)
                {
                    // Adds a copy with IsSelected false, so the moved seat arrives unselected in
                    // the other list.
                    DynamicDisabledSeats.Add(new SeatModel
                    {
                        Id = DynamicEnabledSeats[i].Id,
                        Name = DynamicEnabledSeats[i].Name,
                        IsSelected = false
                    });
                    DynamicEnabledSeats.Remove(DynamicEnabledSeats[i]);
                }

            }
        }

        public void Remove()
        {
            // Mirrors Add in the other direction, using the same backwards walk to keep indices
            // stable.
            for (int i = DynamicDisabledSeats.Count - 1; i >= 0; i--)
            {
                if (DynamicDisabledSeats[i].IsSelected)
                {
                    DynamicEnabledSeats.Add(new SeatModel
                    {
                        Id = DynamicDisabledSeats[i].Id,
                        Name = DynamicDisabledSeats[i].Name,
                        IsSelected = false
                    });
                    DynamicDisabledSeats.Remove(DynamicDisabledSeats[i]);
                }
            }
        }
    }

    /// <summary>
    /// Plain data class with no change notification; IsSelected is written only by the selection
    /// handlers and read by the guards and move methods.
    /// </summary>
    public class SeatModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsSelected { get; set; }
    }
}
