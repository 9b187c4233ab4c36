/*
 * Holds the client's state for one room: the loaded room, its synoptics, and the seats, units and
 * badge-capable units placed on them, all exposed as notifying properties for binding.
 * LoadRoomAsCurrent fetches the room first. LoadMasterRoomSynoptic then fetches the master
 * synoptic, installs it as CurrentRoomSynoptic and overlays the chosen synoptic's layout onto its
 * nodes. It then rebuilds the node and seat lists on the UI dispatcher. Seat lookups, unit state
 * updates and login state updates all search those derived lists, so they find nothing until a
 * synoptic is loaded. Service calls go through Service<ICoCoSService>, and their exceptions are
 * logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Service;

namespace SolnoRia.ClientFramework.ViewModel
{
    using ProcessorState = SolnoRia.ProcessorState;
    using SolnoRia.ClientFramework.Service;
    public class RoomDataVm : ViewModelBase
    {
        #region Event Declaration
        /// <summary>
        /// Handler for GetSynopticFailed, which fires when fetching a synoptic from the service
        /// throws, either in LoadRoomSynoptic or in LoadChoosedSynoptic.
        /// </summary>
        public delegate void GetSynopticFailedHandler();

        public event GetSynopticFailedHandler GetSynopticFailed;

        /// <summary>
        /// Handler for OnMakeAssignDelegateByClickChanged, which receives the new value of
        /// MakeSeatsByClick.
        /// </summary>
        public delegate void OnMakeAssignDelegateByClickChangedHandler(bool enable);

        public event OnMakeAssignDelegateByClickChangedHandler OnMakeAssignDelegateByClickChanged;
        #endregion

        #region Variables
        /// <summary>
        /// Parent client view model, used to read the application mode and connection kind, and to
        /// reach meeting, badge and room data.
        /// </summary>
        private ClientViewModel _ViewModel;
        
        private Room _CurrentRoom;
        private ICollection<Seat> _AllSeats;

        /// <summary>
        /// Synoptic whose nodes are rendered. Both its setter and UpdateCurrentRoomSynoptic rebuild
        /// CurrentRoomSynopticNodes from it.
        /// </summary>
        private RoomSynoptic _CurrentRoomSynoptic;
        /// <summary>
        /// First synoptic of the room after LoadRoomAsCurrent; nothing else in this class reads it.
        /// </summary>
        private RoomSynoptic _SelectedRoomSynoptic;
        /// <summary>
        /// Synoptic picked by configuration or by signage. Its layout is copied onto
        /// CurrentRoomSynoptic rather than replacing it.
        /// </summary>
        private RoomSynoptic _CurrentChoosedSynoptic;

        private int _LoggedInRoomId;
        private bool _MakeSeatsByClick;

        //For Synoptic rendering
        private ObservableCollection<RoomSynopticNode> _CurrentRoomSynopticNodes;
        /// <summary>
        /// Lazily built cache of seat-bearing nodes. The getter fills it only while it is null, so
        /// RefeshSeatNodes reassigns it whenever the nodes change.
        /// </summary>
        private ObservableCollection<RoomSynopticNode> _CurrentRoomSynopticSeats;
        /// <summary>
        /// Lazily built cache of Seat objects ordered by Number. Every seat lookup in this class
        /// searches this list.
        /// </summary>
        private ObservableCollection<Seat> _SeatNodesInCurrentRoomSynoptic;

        /// <summary>是否呈现镜像</summary>
        public bool IsMirror = false;
        /// <summary>
        ///  为Signage程序新增LabelBackground属性，是否显示默认 (反面) 座位号后面背景矩形
        /// 当启用镜像方法时，true：创建灰色矩形，false：白色矩形
        /// </summary>
        private bool _LabelBackground;

        /// <summary>
        /// Backing value written by the SynopticSizeX setter; the getter reads the current synoptic
        /// instead.
        /// </summary>
        private double? _synopticSizeX;
        /// <summary>镜子模式开关</summary>
        private bool _isMirrorMode = false;
        /// <summary>
        /// 画布的缩放比例
        /// </summary>
        private double _SliderScale;

        /// <summary>
        /// List bound to the badge-unit selection. It is created on first read if null, so callers
        /// can add to it without checking.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<Unit> _unitsWithBadge;

        private Unit _SelectedUnitWithBadge;

        #endregion

        #region ViewModel Instance

        public ClientViewModel ViewModel
        {
            get { return _ViewModel; }
            set
            {
                // Assignment is skipped only when the stored value is non-null and Equals the new
                // one. Replacing null with null still raises the notification.
                if (_ViewModel != null && (_ViewModel.Equals(value))) return;

                this._ViewModel = value;
                RaisePropertyChanged("ViewModel");
            }
        }
        #endregion

        #region Property Members
        public Room CurrentRoom
        {
            get { return _CurrentRoom; }
            set
            {
                // Same equality guard as the other setters: with no room loaded yet, any
                // assignment goes through and notifies.
                if (_CurrentRoom != null && (_CurrentRoom.Equals(value)))
                    return;

                _CurrentRoom = value;
                RaisePropertyChanged("CurrentRoom");
            }
        }

        public ICollection<Seat> AllSeats
        {
            get { return _AllSeats; }
            set { _AllSeats = value; }
        }
        /// <summary>
        /// Null until a room is loaded, because it reads straight through to
        /// CurrentRoom.RoomSynoptics.
        /// </summary>
        public ObservableCollection<RoomSynoptic> CurrentRoomSynoptics
        {
            get { return this.CurrentRoom?.RoomSynoptics; }
        }

        public RoomSynoptic CurrentRoomSynoptic
        {
            get { return _CurrentRoomSynoptic; }
            set
            {
                // Setting a synoptic rebuilds CurrentRoomSynopticNodes before notifying, so
                // bindings see the new node list together with the new synoptic.
                if (_CurrentRoomSynoptic != null && (_CurrentRoomSynoptic.Equals(value)))
                    return;

                _CurrentRoomSynoptic = value;
                RoomNodes_CollectionChanged();
                RaisePropertyChanged("CurrentRoomSynoptic");
            }
        }

        public RoomSynoptic SelectedRoomSynoptic
        {
            get { return this._SelectedRoomSynoptic; }
            set
            {
                if (this._SelectedRoomSynoptic != null && this._SelectedRoomSynoptic.Equals(value))
                    return;

                this._SelectedRoomSynoptic = value;
                RaisePropertyChanged("SelectedRoomSynoptic");
            }
        }
        /// <summary>
        /// Contains current synoptic chosen from <see cref="AvailableSynoptics"/>
        /// </summary>
        public RoomSynoptic CurrentChoosedSynoptic
        {
            get { return _CurrentChoosedSynoptic; }
            set
            {
                if (_CurrentChoosedSynoptic != null && (_CurrentChoosedSynoptic.Equals(value)))
                    return;

                _CurrentChoosedSynoptic = value;
                RaisePropertyChanged("CurrentChoosedSynoptic");
            }
        }

        /// <summary>
        /// If operating client is CoConStation, then show <see cref="CurrentRoomSynoptics"/> without master synoptic.
        /// Else show only master synoptic.
        /// </summary>
        public ObservableCollection<RoomSynoptic> AvailableSynoptics
        {
            get
            {
                // Each read returns a new collection in the ERS case. Callers filtering it with
                // FirstOrDefault work on a snapshot with the master synoptic removed.
                if (ViewModel.IsErsConnection)
                {
                    return new ObservableCollection<RoomSynoptic>(this.CurrentRoom.RoomSynoptics.Where(o => !o.IsMasterSynoptic));
                }
                else
                {
                    // In the non-ERS case, the null room check comes before returning the room's
                    // own synoptic collection.
                    if (this.CurrentRoom == null)
                        return null;

                    return this.CurrentRoom.RoomSynoptics;
                }
            }
        }

        public int LoggedInRoomId
        {
            get { return _LoggedInRoomId; }
            set
            {
                if (_LoggedInRoomId.Equals(value))
                    return;

                _LoggedInRoomId = value;
                RaisePropertyChanged("LoggedInRoomId");
            }
        }

        public bool MakeSeatsByClick
        {
            get { return _MakeSeatsByClick; }
            set
            {
                if (_MakeSeatsByClick == value) return;

                _MakeSeatsByClick = value;

                // The delegate event fires before the property change notification, so event
                // handlers run before bound views refresh.
                OnOnMakeAssignDelegateByClickChanged(value);

                RaisePropertyChanged("MakeSeatsByClick");
            }
        }

        protected void OnOnMakeAssignDelegateByClickChanged(bool enable)
        {
            if (OnMakeAssignDelegateByClickChanged != null)
                OnMakeAssignDelegateByClickChanged(enable);
        }


        public ObservableCollection<RoomSynopticNode> CurrentRoomSynopticNodes
        {
            get { return _CurrentRoomSynopticNodes; }
            set
            {
                if (_CurrentRoomSynopticNodes != null && (_CurrentRoomSynopticNodes.Equals(value))) return;

                _CurrentRoomSynopticNodes = value;

                RaisePropertyChanged("CurrentRoomSynopticNodes");
            }
        }

        public ObservableCollection<RoomSynopticNode> CurrentRoomSynopticSeats
        {
            get
            {
                // Built only on first read while the cache is null. For seat numbers 5, 2 and 9,
                // the list holds their nodes in order 2, 5, 9; nodes without a SeatNode are
                // dropped.
                if (_CurrentRoomSynopticSeats == null && CurrentRoomSynopticNodes != null)
                {
                    _CurrentRoomSynopticSeats = new ObservableCollection<RoomSynopticNode>(from x in CurrentRoomSynopticNodes
                                                                            where x.SeatNode != null
                                                                            orderby x.SeatNode.Number
                                                                            select x);
                }
                return _CurrentRoomSynopticSeats;
            }
            set
            {
                if (_CurrentRoomSynopticSeats != null && (_CurrentRoomSynopticSeats.Equals(value))) return;

                _CurrentRoomSynopticSeats = value;

                RaisePropertyChanged("CurrentRoomSynopticSeats");
            }
        }

        /// <summary>
        /// A new filtered collection on every read, holding the nodes whose IsSelected is true at
        /// that moment, or an empty collection when no nodes are loaded.
        /// </summary>
        public ObservableCollection<RoomSynopticNode> SelectedRoomSynopticNodes
        {
            get
            {
                if (CurrentRoomSynopticNodes != null)
                {
                    return new ObservableCollection<RoomSynopticNode>(this.CurrentRoomSynopticNodes.Where(o => o.IsSelected));
                }

                return new ObservableCollection<RoomSynopticNode>();
            }
        }

        public ObservableCollection<Seat> SeatNodesInCurrentRoomSynoptic
        {
            get
            {
                if (this._SeatNodesInCurrentRoomSynoptic == null && this.CurrentRoomSynopticNodes != null)
                {
                    // Keeps only RoomNode values that are Seat instances, ordered by Number, so
                    // room nodes of other kinds never appear in seat lookups.
                    _SeatNodesInCurrentRoomSynoptic = new ObservableCollection<Seat>(this.CurrentRoomSynopticNodes.Select(o => o.RoomNode).OfType<Seat>().OrderBy(o => o.Number));
                }

                return _SeatNodesInCurrentRoomSynoptic;
            }
            set
            {
                if (_SeatNodesInCurrentRoomSynoptic != null && (_SeatNodesInCurrentRoomSynoptic.Equals(value))) return;

                _SeatNodesInCurrentRoomSynoptic = value;

                RaisePropertyChanged("SeatNodesInCurrentRoomSynoptic");
            }
        }


        /// <summary>
        /// Builds the render node list from CurrentRoomSynoptic and stamps each node with the
        /// synoptic width and its mirrored X position. Returns null when no synoptic or no room
        /// nodes exist.
        /// </summary>
        public ObservableCollection<RoomSynopticNode> TryGetRoomSynopticNodes()
        {
            if (this.CurrentRoomSynoptic != null && this.CurrentRoomSynoptic.RoomNodes != null)
            {
                // The collection is new, but it holds the same node objects as the synoptic, so
                // the width and MirrorX assignments below change the synoptic's own nodes.
                var model = new ObservableCollection<RoomSynopticNode>(this.CurrentRoomSynoptic.RoomNodes);
                foreach (var rsNode in model)
                {
                    // A null synoptic width is treated as 0 when computing the mirrored position.
                    rsNode.SynopticSizeX = this.CurrentRoomSynoptic.SynopticSizeX == null ? 0 : (double)this.CurrentRoomSynoptic.SynopticSizeX;
                    // The node's distance from the right edge, minus 60. With width 1000 and X
                    // 200, MirrorX is 740. With no width, X 200 gives 200 - 60 = 140.
                    rsNode.MirrorX = Math.Abs(rsNode.SynopticSizeX - rsNode.X) - 60;
                }
                //镜像模式切换通知镜像图片Create
                if (this.IsMirror != IsMirrorMode && IsMirrorMode)
                {                    
                    // The mirror image is converted only while IsMirrorMode is on and IsMirror is
                    // off, and only once, because an existing BackgroundMirrorImage skips the
                    // conversion.
                    if(this.CurrentRoomSynoptic.BackgroundMirrorImage is null)
                    {
                        this.CurrentRoomSynoptic.ImageMirrorConvert();
                    }
                }
                return model;
            }
            return null;
        }

        /// <summary>
        /// Queues the rebuild on the UI dispatcher with BeginInvoke and returns at once, so the
        /// node and seat properties change after the caller continues.
        /// </summary>
        public void RefeshSeatNodes()
        {
            UIDispatcher.BeginInvoke((Action)(() =>
            {
                // Rebuilding the nodes here does not clear the lazily cached seat lists, so both
                // are reassigned explicitly below from the new nodes.
                CurrentRoomSynopticNodes = this.TryGetRoomSynopticNodes();

                if (CurrentRoomSynopticNodes != null)
                {
                    // Uses the same ordering rules as the lazy getters, and assigns through the
                    // setters so bindings are notified.
                    SeatNodesInCurrentRoomSynoptic = new ObservableCollection<Seat>(this.CurrentRoomSynopticNodes.Select(o => o.RoomNode).OfType<Seat>().OrderBy(o => o.Number));
                    CurrentRoomSynopticSeats = new ObservableCollection<RoomSynopticNode>(from x in CurrentRoomSynopticNodes
                                                                                          where x.SeatNode != null
                                                                                          orderby x.SeatNode.Number
                                                                                          select x);
                }

                // Converts the mirror background when mirror mode is on, ConverteFlag is false and
                // no mirror image exists yet.
                if (IsMirrorMode && !CurrentRoomSynoptic.ConverteFlag && CurrentRoomSynoptic.BackgroundMirrorImage is null)
                {
                    CurrentRoomSynoptic.ImageMirrorConvert();
                }
            }));
        }

       
        public bool LabelBackground
        {
            get { return _LabelBackground; }
            set
            {
                if (_LabelBackground == value) return;

                _LabelBackground = value;
                RaisePropertyChanged("LabelBackground");
            }
        }

        public double? SynopticSizeX
        {
            // The getter reads CurrentRoomSynoptic directly, so it needs a synoptic to be loaded.
            get { return this.CurrentRoomSynoptic.SynopticSizeX; }
            set
            {
                if (this._synopticSizeX.Equals(value)) return;

                this._synopticSizeX = value;

                RaisePropertyChanged("SynopticSizeX");
            }
        }

        /// <summary>镜子模式开关</summary>
        public bool IsMirrorMode
        {
            get { return _isMirrorMode; }
            set
            {
                if (_isMirrorMode.Equals(value)) return;
                _isMirrorMode = value;

                RaisePropertyChanged("IsMirrorMode");
            }
        }
        /// <summary>
        /// 缩放比例修改自身存储
        /// </summary>
        public double SliderScale
        {
            get
            {
                return _SliderScale;
            }
            set
            {
                if (_SliderScale.Equals( value))
                {
                    return;
                }
                _SliderScale = value;
                // Persists the new zoom to the application's settings; SaveZoomScaleToConfig
                // decides whether this application mode stores it. No property change is raised.
                this.SaveZoomScaleToConfig(value);
            }
        }

        /// <summary>
        /// Raises GetSynopticFailed if any handler is subscribed; the service calls below call this
        /// from their catch blocks.
        /// </summary>
        public void OnGetSynopticFailed()
        {
            if (GetSynopticFailed != null)
            {
                GetSynopticFailed();
            }
        }
        #endregion

        #region Initialization
        /// <summary>
        /// The dispatcher is passed to the base class. The calls marshalled with UIDispatcher in
        /// this class run on it.
        /// </summary>
        public RoomDataVm(Dispatcher dispatcher, ClientViewModel viewModel)
            : base(dispatcher)
        {
            this.ViewModel = viewModel;
            // Starts with an empty badge-unit list. LabelBackground is initialised to true through
            // its setter, so the change is notified.
            this.UnitsWithBadge = new System.Collections.ObjectModel.ObservableCollection<Unit>();
            this.LabelBackground = true;
        }
        #endregion


        #region Methods
        /// <summary>
        /// Fetches the room from the service and makes it CurrentRoom. Any exception is logged, and
        /// the previous room stays unless the assignment already happened.
        /// </summary>
        public void LoadRoomAsCurrent(int roomId)
        {
            try
            {
                //have to load room firstly
                CurrentRoom = this.FetchCoConRoom(roomId);
                
                if (CurrentRoom != null && CurrentRoom.RoomSynoptics != null)
                {
                    // Only SelectedRoomSynoptic is set here. CurrentRoomSynoptic and its nodes
                    // stay unchanged until a synoptic is loaded.
                    this.SelectedRoomSynoptic = this.CurrentRoom.RoomSynoptics.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Fetches one synoptic with the given options. A throwing call raises GetSynopticFailed,
        /// is logged and yields null; a successful call returns whatever the service returned,
        /// which may itself be null.
        /// </summary>
        public RoomSynoptic LoadRoomSynoptic(int roomId, int synopticId, SynopticOptions options)
        {
            RoomSynoptic roomSynoptic = null;
            try
            {
                logger.Trace("Load Room Synoptic Server");
                roomSynoptic = Service<ICoCoSService>.Use(service => service.GetSynoptic(roomId, synopticId, options));
            }
            catch (Exception ex)
            {
                this.OnGetSynopticFailed();
                logger.Error(ex, ex.Message);
                return null;
            }
            return roomSynoptic;
        }

        /// <summary>
        /// Replaces the <see cref="CurrentRoomSynoptic"/> with new RoomSynoptic
        /// </summary>
        /// <param name="newSynoptic">RoomSynoptic</param>
        public void UpdateCurrentRoomSynoptic(RoomSynoptic newSynoptic)
        {
            // Same steps as the CurrentRoomSynoptic setter: skip when equal, store, rebuild the
            // node list, then notify.
            if (CurrentRoomSynoptic != null && (CurrentRoomSynoptic.Equals(newSynoptic)))
                return;

            _CurrentRoomSynoptic = newSynoptic;

            RoomNodes_CollectionChanged();
            RaisePropertyChanged("CurrentRoomSynoptic");
        }


        // -- Room Synoptic --

        private void RoomNodes_CollectionChanged()
        {
            try
            {
                this.CurrentRoomSynopticNodes = this.TryGetRoomSynopticNodes();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Returns null when no seats are loaded or the id is blank. Otherwise the id is parsed as
        /// a Guid and compared with each seat's Id.
        /// </summary>
        public Seat GetSeatById(string id)
        {
            if (SeatNodesInCurrentRoomSynoptic == null || string.IsNullOrWhiteSpace(id)) return null;

            Guid guid;
            Guid.TryParse(id, out guid);
            return SeatNodesInCurrentRoomSynoptic.FirstOrDefault(s => s.Id == guid);
        }

        /// <summary>
        /// Returns the first seat with that Number; duplicate numbers resolve to the lowest-ordered
        /// seat.
        /// </summary>
        public Seat GetSeatByNumber(int seatNumber)
        {
            if (SeatNodesInCurrentRoomSynoptic == null) return null;

            return SeatNodesInCurrentRoomSynoptic.FirstOrDefault(s => s.Number == seatNumber);
        }

        /// <summary>
        /// Finds the first seat whose meeting users include the given user id; seats with a null
        /// MeetingUsers are skipped.
        /// </summary>
        public Seat GetSeatByUserId(int userId)
        {
            if (SeatNodesInCurrentRoomSynoptic == null) return null;

            return SeatNodesInCurrentRoomSynoptic.FirstOrDefault(s => s.MeetingUsers != null && s.MeetingUsers.Any(o => o.UserId == userId));
        }

        public Seat GetSeatBySystemUnitId(int systemUnitId)
        {
            // SingleOrDefault throws if two seats own a unit with the same system unit id. Returns
            // null when no seat list exists or no seat matches.
            return SeatNodesInCurrentRoomSynoptic?.SingleOrDefault(s => s.Units.Any(u => u.SystemUnitId == systemUnitId));
        }

        /// <summary>
        /// Fills UnitsWithBadge from the room's units and picks the default badge writer. It does
        /// so only when the options include IncludeUnits and a synoptic is given, and only for the
        /// operator and meeting manager apps.
        /// </summary>
        private void UpdateUnitsInCurrentRoom(RoomSynoptic roomSynoptic, SynopticOptions options)
        {
            if (options.HasFlag(SynopticOptions.IncludeUnits)&& roomSynoptic!=null)
            {
                // Invoke runs synchronously on the UI thread, so the list is complete before the
                // default writer is chosen below.
                UIDispatcher.Invoke(new Action(() =>
                {
                    foreach (var unit in this.CurrentRoom.Units)
                    {
                        if (ViewModel.AppMod == ApplicationMode.OperatorApp || ViewModel.AppMod == ApplicationMode.MeetingManager)
                        {
                            if (unit.BadgeCapability)
                            {

                                // An existing entry with the same Id is removed before adding, so
                                // a reloaded unit replaces its older object and moves to the end
                                // of the list.
                                if (this.UnitsWithBadge.FirstOrDefault(x => x.Id == unit.Id) != null)
                                {
                                    this.UnitsWithBadge.Remove(this.UnitsWithBadge.FirstOrDefault(x => x.Id == unit.Id));
                                }
                                this.UnitsWithBadge.Add(unit);
                            }
                        }

                    }

                }));
                if (ViewModel.AppMod == ApplicationMode.OperatorApp || ViewModel.AppMod == ApplicationMode.MeetingManager)
                {
                    // Selects the unit whose SystemUnitId equals the room's DefaultBadgeWriter; no
                    // match sets the selection to null.
                    SelectedUnitWithBadge = this.UnitsWithBadge.FirstOrDefault(x => x.SystemUnitId == CurrentRoom.DefaultBadgeWriter);
                }
}
        }

        /// <summary>
        /// Rebuilds UnitsWithBadge from the current seats: each badge-capable seat contributes its
        /// first badge-capable unit, in seat order. Nothing changes when there are no seats.
        /// </summary>
        public void GetUnitsWithBadge()
        {
            if (this.ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic != null && this.ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.Count > 0)
            {
                var unitsWithBadges = this.ViewModel.RoomData.SeatNodesInCurrentRoomSynoptic.Where(node => node != null && node.BadgeCapability).Select(s => s?.Units?.FirstOrDefault(u => u.BadgeCapability)).ToList();
                // The list is cleared and refilled in place rather than replaced, so bindings to
                // the same collection instance stay attached.
                this.UnitsWithBadge.Clear();
                foreach (var item in unitsWithBadges)
                {
                    this.UnitsWithBadge.Add(item);
                }
                SelectedUnitWithBadge = this.UnitsWithBadge.FirstOrDefault(x => x.SystemUnitId == CurrentRoom.DefaultBadgeWriter);
            }
        }

        public ObservableCollection<Unit> UnitsWithBadge
        {
            get
            {
                if (this._unitsWithBadge == null)
                {
                    this._unitsWithBadge = new ObservableCollection<Unit>();
                }
                return _unitsWithBadge;

            }
            set
            {
                if (_unitsWithBadge != null && (_unitsWithBadge.Equals(value))) return;

                _unitsWithBadge = value;
                RaisePropertyChanged("UnitsWithBadge");
            }
        }

        /// <summary>
        /// Selected unit with badge 
        /// </summary>
        public Unit SelectedUnitWithBadge
        {
            get { return this._SelectedUnitWithBadge; }
            set
            {
                if (_SelectedUnitWithBadge != null && (_SelectedUnitWithBadge.Equals(value))) return;

                _SelectedUnitWithBadge = value;
                RaisePropertyChanged("SelectedUnitWithBadge");
            }
        }
        /// <summary>
        /// Queues UpdateUnitState on the UI dispatcher. The id is passed on and treated there as a
        /// system unit id; only an exception from queueing is caught here.
        /// </summary>
        public void UnitStateChanged(int unitId, UnitState state)
        {
            try
            {
                UIDispatcher.BeginInvoke(new Action<int, UnitState>(this.UpdateUnitState), unitId, state);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Updates the unit state both on the room's unit and through the seat that owns the unit,
        /// so both views show it. Nothing happens when the room or its unit list is null.
        /// </summary>
        private void UpdateUnitState(int systemUnitId, UnitState state)
        {
            if (CurrentRoom != null && CurrentRoom.Units != null)
            {
                var unit = CurrentRoom.Units.FirstOrDefault(o => o.SystemUnitId == systemUnitId);
                if (unit != null)
                {
                    unit.State = state;
                }
                

                if (SeatNodesInCurrentRoomSynoptic != null)
                {
                    // Takes the first seat with a unit carrying this system unit id; the seat
                    // applies the state to its own unit.
                    var changedSeat = SeatNodesInCurrentRoomSynoptic.FirstOrDefault(x => x.Units.Any(y => y.SystemUnitId == systemUnitId));
                    if (changedSeat != null)
                    {
                        changedSeat.UpdateUnitState(systemUnitId, state);
                    }
                }
            }
        }

        /// <summary>
        /// True only when the room has synoptics and the first one belongs to CurrentRoom by
        /// RoomId; the other synoptics are not checked.
        /// </summary>
        public bool IsSynopticPresent()
        {
            if (this.CurrentRoomSynoptics != null && this.CurrentRoomSynoptics.Count > 0)
            {
                RoomSynoptic synoptic = this.CurrentRoomSynoptics.ElementAt(0);

                if (synoptic != null && this.CurrentRoom != null)
                {
                    if (synoptic.RoomId == this.CurrentRoom.Id)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Picks the configured synoptic for this application. Signage then also loads its layout
        /// onto the current synoptic. Any exception is logged rather than thrown.
        /// </summary>
        public void UpdateCurrentChoosenSynoptic()
        {
            try
            {
                if (this.CurrentRoom?.RoomSynoptics != null)
                {
                    var applicationName = ClientApplicationShares.GetApplicationName(ViewModel.AppMod);
                    this.SetConfiguredSynoptic(applicationName);
                    if (applicationName == SettingsHelper.CONFIGSIGNAGE)
                        this.LoadChoosedSynoptic();
                }

            }
            catch (Exception ex)
            {
                logger.Error(ex, "UpdateCurrentChoosedSynoptic Failed");
            }
        }

        /// <summary>
        /// Chooses the synoptic from the stored setting, with a fallback, and writes the chosen id
        /// back so the next run finds it.
        /// </summary>
        private void SetConfiguredSynoptic(string appName)
        {
            var synopticId = SettingsHelper.GetInstance(appName).GetSetting("CurrentChoosedSynoptic");
            RoomSynoptic synoptic = null;
            if (!String.IsNullOrEmpty(synopticId))
            {
                // Convert.ToInt32 throws on a non-numeric setting; that exception reaches the
                // catch in UpdateCurrentChoosenSynoptic. An id that matches no available synoptic
                // falls through to the fallback.
                synoptic = AvailableSynoptics.FirstOrDefault(o => o.Id == Convert.ToInt32(synopticId));
            }

            if (synoptic != null)
                CurrentChoosedSynoptic = synoptic;
            else
            {
                if (this.ViewModel.IsErsConnection)
                {
                    // For ERS connections the fallback is the non-master synoptic with the lowest
                    // Id. For example, among ids 7 and 3, id 3 is chosen.
                    CurrentChoosedSynoptic = AvailableSynoptics.OrderBy(o => o.Id).FirstOrDefault();
                }
                else
                {
                    // Otherwise the fallback is the master synoptic, or null if the room has none.
                    CurrentChoosedSynoptic = AvailableSynoptics.FirstOrDefault(o => o.IsMasterSynoptic);
                }
            }

            if (this.CurrentChoosedSynoptic != null)
                SettingsHelper.GetInstance(appName).ChangeSetting("CurrentChoosedSynoptic", CurrentChoosedSynoptic.Id.ToString());
        }

        /// <summary>
        /// Load synoptic with CurrentChoosedSynopticId
        /// </summary>
        public void LoadChoosedSynoptic()
        {
            try
            {
                if (this.CurrentChoosedSynoptic != null && this.CurrentRoomSynoptic != null)
                {
                    logger.Trace("Get Choosed Synoptic Form Server");
                    RoomSynoptic targetSynoptic = Service<ICoCoSService>.Use(service => service.GetSynoptic(this.CurrentRoom.Id, this.CurrentChoosedSynoptic.Id, SynopticOptions.IncludeImages));
                    UpdateCurrentSynopticModel(targetSynoptic);
                }
            }
            catch (Exception ex)
            {
                // A failed fetch raises GetSynopticFailed and is logged, leaving the current
                // synoptic as it was.
                this.OnGetSynopticFailed();
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Copies background, size and image settings field by field, so the CurrentRoomSynoptic
        /// object and its nodes keep their identity and existing bindings.
        /// </summary>
        private void UpdateCurrentSynopticModel(RoomSynoptic targetSynoptic)
        {
            if (targetSynoptic != null)
            {
                CurrentRoomSynoptic.BackgroundColor = targetSynoptic.BackgroundColor;
                CurrentRoomSynoptic.BackgroundImagePath = targetSynoptic.BackgroundImagePath;
                CurrentRoomSynoptic.BackgroundImageOffsetX = targetSynoptic.BackgroundImageOffsetX;
                CurrentRoomSynoptic.BackgroundImageOffsetY = targetSynoptic.BackgroundImageOffsetY;
                CurrentRoomSynoptic.BackgroundImageSizeX = targetSynoptic.BackgroundImageSizeX;
                CurrentRoomSynoptic.BackgroundImageSizeY = targetSynoptic.BackgroundImageSizeY;
                CurrentRoomSynoptic.SynopticSizeX = targetSynoptic.SynopticSizeX;
                CurrentRoomSynoptic.SynopticSizeY = targetSynoptic.SynopticSizeY;
                CurrentRoomSynoptic.BackgroundBrush = targetSynoptic.BackgroundBrush;
                CurrentRoomSynoptic.BackgroundImage = targetSynoptic.BackgroundImage;
                UpdateCurrentSynopitcNodes(targetSynoptic.RoomNodes.ToList());
            }
        }

        /// <summary>
        /// Matches current nodes to the fetched nodes by RoomNodeId. Matched nodes take the new
        /// position, size and label and are shown. Unmatched nodes are hidden and zeroed.
        /// </summary>
        private void UpdateCurrentSynopitcNodes(List<RoomSynopticNode> synopticNodes)
        {
            foreach (var node in this.CurrentRoomSynoptic.RoomNodes)
            {
                // Nodes that exist only in the fetched list are ignored; the loop walks the
                // current synoptic's nodes, so no node is added.
                var newNode = synopticNodes.FirstOrDefault(o => o.RoomNodeId == node.RoomNodeId);
                if (newNode != null)
                {
                    node.IsHidden = false;
                    node.X = newNode.X;
                    node.Y = newNode.Y;
                    node.Z = newNode.Z;
                    node.LabelLocation = newNode.LabelLocation;
                    node.LabelFontSize = newNode.LabelFontSize;
                    node.LabelBackground = newNode.LabelBackground;
                    node.SizeX = newNode.SizeX;
                    node.SizeY = newNode.SizeY;
                    node.Label = newNode.Label;
                }
                else
                {
                    // A node missing from the chosen synoptic stays in the collection but is
                    // hidden, with position and size 0 and an empty label.
                    node.IsHidden = true;
                    node.X = 0;
                    node.Y = 0;
                    node.Z = 0;
                    node.LabelLocation = null;
                    node.LabelFontSize = null;
                    node.LabelBackground = "False";
                    node.SizeX = 0;
                    node.SizeY = 0;
                    node.Label = "";
                }
            }
        }

        /// <summary>
        /// Runs only when the master synoptic differs from the current one. It loads the master in
        /// full, installs it, collects its seats, refreshes badge units, overlays the chosen
        /// synoptic if different, queues the seat rebuild and refreshes inserted badges.
        /// </summary>
        public void LoadMasterRoomSynoptic()
        {
            if (this.CurrentRoom != null && this.CurrentRoom.RoomSynoptics != null && this.CurrentRoom.RoomSynoptics.Count > 0)
            {
                RoomSynoptic model = this.CurrentRoomSynoptics.FirstOrDefault(o => o.IsMasterSynoptic == true);
                if (model != null)
                {
                    if (this.CurrentRoomSynoptic == null || this.CurrentRoomSynoptic.Id != model.Id)
                    {
                        RoomSynoptic synoptic = this.LoadRoomSynoptic(this.CurrentRoom.Id, model.Id, SynopticOptions.IncludeAll);
                        if (synoptic == null)
                            return;
                        UpdateCurrentRoomSynoptic(synoptic);
                        // AllSeats holds every Seat in the master synoptic, including seats that a
                        // chosen synoptic later hides.
                        AllSeats = synoptic.RoomNodes.Select(o => o.RoomNode).OfType<Seat>().ToList();
                        UpdateUnitsInCurrentRoom(CurrentRoomSynoptic, SynopticOptions.IncludeAll);
                        // The chosen layout is applied only when it is a different synoptic from
                        // the master; choosing the master keeps its loaded layout.
                        if (CurrentChoosedSynoptic != null && model.Id != CurrentChoosedSynoptic.Id)
                        {
                            LoadChoosedSynoptic();
                        }

                        // Queued after the layout overlay, so the rebuilt node list and mirror
                        // positions use the overlaid coordinates.
                        RefeshSeatNodes();
                        this.ViewModel.Badge.GetInsertedBadges();
                    }
                }
            }
        }

        /// <summary>
        /// Sets CurrentChoosedSynoptic to the room synoptic with that id; an unknown id sets it to
        /// null. Nothing is loaded here.
        /// </summary>
        public void TrySetCurrentChoosedSynopticInSignage(int synopticId)
        {
            if (this.CurrentRoomSynoptics != null)
            {
                RoomSynoptic synoptic = this.CurrentRoomSynoptics.FirstOrDefault(o => o.Id == synopticId);
                this.CurrentChoosedSynoptic = synoptic;
            }
        }

        #region Zoom & Drag
        private void SaveZoomScaleToConfig(double scale)
        {
            var applicationName = ClientApplicationShares.GetApplicationName(ViewModel.AppMod);
            // Only the meeting manager and operators tool configurations store the zoom scale;
            // other applications keep it in memory only.
            if (applicationName == SettingsHelper.CONFIGMEETINGMANAGER || applicationName == SettingsHelper.CONFIGOPERATORSTOOL)
            {
                SettingsHelper.GetInstance(applicationName).ChangeSetting("ZoomScale", scale.ToString());
            }
        }
        #endregion


        /// <summary>
        /// Detaches meeting data from every seat in the current synoptic: badge status becomes
        /// NotInsert and meeting users are cleared. Errors are logged.
        /// </summary>
        public void SeparateMeetingWithSynoptic()
        {

            try
            {
                if (this.CurrentRoomSynoptic != null)
                {
                    foreach (var seat in CurrentRoomSynoptic.RoomNodes.Select(o => o.RoomNode).OfType<Seat>())
                    {
                        seat.BadgeInsertStatus = BadgeStatus.NotInsert;
                        seat.MeetingUsers.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "CoupleMeetingWithSynoptic failed!");
            }
        }

        /// <summary>
        /// Pulls the login state of all seats from the service and applies it, but only when
        /// CheckSeatLoginCondition holds and the service answers with ProcessorState.Ok.
        /// </summary>
        public void GetAllSeatLoginState()
        {
            try
            {
                if (!CheckSeatLoginCondition()) return;

                var processResult = Service<ICoCoSService>.Use(service => service.GetAllSeatLoginState());

                if (processResult.State != ProcessorState.Ok) return;

                SeatLoginStateUpdated(processResult.Item.ToList());
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Applies each received state to the seat with the same Number; states for unknown seat
        /// numbers are skipped. The same condition is checked again, so pushed updates follow the
        /// same rule.
        /// </summary>
        public void SeatLoginStateUpdated(List<SeatLoginState> seatLoginStates)
        {
            try
            {
                if (!CheckSeatLoginCondition()) return;

                foreach (var loginState in seatLoginStates)
                {
                    var seat = SeatNodesInCurrentRoomSynoptic.FirstOrDefault(x => x.Number == loginState.SeatNumber);
                    if (seat != null)
                    {
                        seat.SeatLoginState = loginState.UnitLoginState;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// True only for the operator or signage app, with an opened meeting whose
        /// MeetingAuthenticationMod is 1; any other case turns off all seat login state handling.
        /// </summary>
        public bool CheckSeatLoginCondition()
        {
            if (ViewModel.AppMod != ApplicationMode.OperatorApp &&
                ViewModel.AppMod != ApplicationMode.SignageApp)
                return false;

            if (this.ViewModel.MeetingData.OpenedMeeting == null )
                return false;

            if (this.ViewModel.MeetingData.OpenedMeeting.MeetingAuthenticationMod != 1)
                return false;

            return true;
        }
        #endregion


        #region WCF Method

        /// <summary>
        /// Fetches the room from the room configuration service, a type distinct from the Room used
        /// elsewhere in this class.
        /// </summary>
        public Services.RoomConfiguration.Room FetchRoom()
        {
            return Service<Services.RoomConfiguration.IRoomConfigurationService>.Use(service => service.GetRoom());
        }

        /// <summary>
        /// Exceptions are not caught here; LoadRoomAsCurrent catches and logs them.
        /// </summary>
        public Room FetchCoConRoom(int roomId)
        {
            return Service<ICoCoSService>.Use(service => service.GetRoom(roomId));
        }

        /// <summary>
        /// Asks the service to raise the operator custom button event for the given id; exceptions
        /// reach the awaiting caller.
        /// </summary>
        public async Task RaiseCustomButtonEvent(int customButtonId)
        {
            await Service<ICoCoSService>.UseAsync(async service =>await service.RaiseOperatorCustomButtonEventAsync(customButtonId));
        }

        #endregion

        /// <summary>Unselect all selected synoptic nodes</summary>
        public void UnselectAll()
        {
            // Iterates a snapshot from SelectedRoomSynopticNodes, so unselecting nodes during the
            // loop does not change the collection being enumerated.
            foreach (var rsn in this.SelectedRoomSynopticNodes)
            {
                rsn.Unselect();
            }
        }
    }
}
