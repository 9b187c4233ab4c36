/*
 * Drives the room synoptic editor, a plan on which room nodes (seats) are placed as synoptic nodes
 * and then panned, zoomed, box-selected, resized, removed and saved. The constructor builds the
 * room node list and an initial info and properties pair. OnActivate subscribes to the event
 * aggregator, reloads the plan from the synoptic service and links each loaded node to its room
 * node in both directions; only after that does it start watching SynopticNodes for additions and
 * removals. Drop and click handlers create new linked nodes, removal deassigns them, and
 * aggregator messages update microphone, priority, connection and sensitivity state on RoomNodes.
 * Changes are tracked through dirty flags plus a node-count flag, and CanClose and OnDeactivate
 * offer to save before the subscription is released.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Caliburn.Micro;
using CoCon.Client.Framework.Caliburn;
using CoCon.Client.Framework.Components;
using CoCon.Client.Framework.Extensions;
using CoCon.Client.Framework.Mapping;
using CoCon.Client.Framework.Services.Discussion;
using CoCon.Client.Framework.Services.EventPublisher;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomInitialization;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomSynoptic;
using Node = CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration.Node;
using Unit = CoCon.Client.Framework.Services.RoomConfiguration.RoomInitialization.Unit;
using MicrophoneState = CoCon.Client.Framework.Services.Discussion.MicrophoneState;
using SeatMicrophoneState = CoCon.Client.Framework.Services.Discussion.SeatMicrophoneState;
using SeatPriority = CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration.SeatPriority;
using CoCon.RoomConfiguration.RoomSynoptic.Events;
using CoCon.RoomConfiguration.RoomSynoptic.RoomSynoptic;

namespace CoCon.RoomConfiguration.RoomSynoptic
{
    /// <summary>
    /// Caliburn screen that also handles six aggregator message types. The handlers only receive
    /// messages while the screen is subscribed, which starts in OnActivate and ends in OnDeactivate
    /// or in either answer of the CanClose dialog.
    /// </summary>
    public class RoomSynopticViewModel : Screen,
                                                 IHandle<SeatPriorityChanged>,
                                                 IHandle<SeatMicrophoneStateChanged>,
                                                 IHandle<UnitStateChanged>,
                                                 IHandle<SynopticNodeSelectionChanged>,
                                                 IHandle<RoomNodeDeleted>,
                                                 IHandle<RoomNodeSensitivityOffsetChanged>
    {
        private readonly IDiscussionService _discussionService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRoomConfigurationService _roomConfigurationService;

        private readonly IRoomSynopticService _roomSynopticService;
        /// <summary>
        /// Width and height in plan units given to each newly placed synoptic node, and also the
        /// horizontal step between nodes dropped together.
        /// </summary>
        private readonly int SYNOPTICNODE_DEFAULT_SIZE = 60;

        private bool _addRoomNodeByClick;
        private SynopticInfo _info;
        private bool _isBusy;
        /// <summary>
        /// Set by SynopticNodes_CollectionChanged once any node is added or removed after loading,
        /// so a plan whose node list changed counts as modified even when no single node is dirty;
        /// reset by ClearRoomSynopticChanges.
        /// </summary>
        private bool _isNumberOfSynopticNodesChanged;
        /// <summary>
        /// Start and current pointer positions of a left-button drag on the bare canvas, relative
        /// to the scroll viewer; they leave this class only as property change notifications for
        /// the bound view.
        /// </summary>
        private Point _scrollViewerOffsetMovingPoint;
        private Point _scrollViewerOffsetStartPoint;
        /// <summary>
        /// Canvas point where a Ctrl-drag selection frame began; UpdateSynopticNodesInSelection
        /// compares the frame's end point against it.
        /// </summary>
        private Point _startPointToMakeSelectionForSynopticNodes;
        private SynopticPropertiesViewModel _synopticProperties;
        /// <summary>
        /// Wheel delta, pointer position on the Viewbox and pointer position on the scroll viewer
        /// from the last Ctrl or Shift wheel event; a new tuple is assigned for each event, so
        /// every wheel step raises a change notification.
        /// </summary>
        private Tuple<int, Point, Point> _zoomBoxChangeZooming;

        /// <summary>
        /// Services come from the Caliburn IoC container, not from parameters. The nodes and units
        /// are copied into lists and combined with the current seat sensitivity offsets.
        /// SynopticNodes starts empty and is filled in OnActivate, so the synoptic argument here
        /// supplies only the initial info and properties.
        /// </summary>
        public RoomSynopticViewModel(CoCon.Client.Framework.Services.RoomConfiguration.RoomSynoptic.RoomSynoptic synoptic,
                                     IEnumerable<Node> nodes,
                                     IEnumerable<Unit> units)
        {
            _roomSynopticService = IoC.Get<IRoomSynopticService>();
            _discussionService = IoC.Get<IDiscussionService>();
            _eventAggregator = IoC.Get<IEventAggregator>();
            _roomConfigurationService = IoC.Get<IRoomConfigurationService>();
            var offsets = _roomConfigurationService.GetSeatSensitivityOffsets();

            Info = new SynopticInfo(synoptic);
            SynopticProperties = new SynopticPropertiesViewModel(synoptic);
            RoomNodes = new RoomNodesViewModel(nodes.ToList(), units.ToList(), offsets);
            SynopticNodes = new ObservableCollection<SynopticNodeViewModel>();
        }

        #region public Properties

        public SynopticInfo Info
        {
            get
            {
                return _info;
            }
            set
            {
                _info = value;
                NotifyOfPropertyChange(() => Info);
            }
        }

        public bool AddRoomNodeByClick
        {
            get
            {
                return _addRoomNodeByClick;
            }
            set
            {
                _addRoomNodeByClick = value;
                RoomNodes.ChangeNodesSelectionMode(value);
                if (value)
                {
                    // GetFirstUnassignedNode may yield no node when everything is assigned; in
                    // that case the next click on the canvas in OnSynopticMouseUp switches the
                    // mode off again.
                    RoomNodes.SelectedRoomNode = RoomNodes.GetFirstUnassignedNode();
                }

                NotifyOfPropertyChange(() => AddRoomNodeByClick);
            }
        }

        /// <summary>
        /// Guard for the add-by-click action. It is re-read only when NotifyOfPropertyChange is
        /// raised for it, which happens after nodes are placed or removed.
        /// </summary>
        public bool CanAddRoomNodeByClick
        {
            get
            {
                return RoomNodes.AnyUnassignedNode();
            }
        }

        /// <summary>
        /// Re-read after selection-change messages and after removals, which both raise a
        /// notification for it.
        /// </summary>
        public bool CanRemoveSynopticNodes
        {
            get
            {
                return SynopticNodes.Any(n => n.IsSelected);
            }
        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        /// <summary>
        /// Turning click placement on switches the room node list's selection mode and preselects
        /// the first unassigned node, which OnSynopticMouseUp places next; turning it off only
        /// switches the mode back.
        /// </summary>
        public RoomNodesViewModel RoomNodes { get; set; }

        public Point ScrollViewerOffsetMovingPoint
        {
            get
            {
                return _scrollViewerOffsetMovingPoint;
            }
            set
            {
                _scrollViewerOffsetMovingPoint = value;
                NotifyOfPropertyChange(() => ScrollViewerOffsetMovingPoint);
            }
        }

        public Point ScrollViewerOffsetStartPoint
        {
            get
            {
                return _scrollViewerOffsetStartPoint;
            }
            set
            {
                _scrollViewerOffsetStartPoint = value;
                NotifyOfPropertyChange(() => ScrollViewerOffsetStartPoint);
            }
        }

        /// <summary>
        /// Get-only, so bindings and the CollectionChanged subscription always refer to one
        /// instance; OnActivate clears and refills it instead of replacing it.
        /// </summary>
        public ObservableCollection<SynopticNodeViewModel> SynopticNodes { get; }

        public SynopticPropertiesViewModel SynopticProperties
        {
            get
            {
                return _synopticProperties;
            }
            set
            {
                _synopticProperties = value;
                NotifyOfPropertyChange(() => SynopticProperties);
            }
        }

        public Tuple<int, Point, Point> ZoomBoxChangeZooming
        {
            get
            {
                return _zoomBoxChangeZooming;
            }
            set
            {
                _zoomBoxChangeZooming = value;
                NotifyOfPropertyChange(() => ZoomBoxChangeZooming);
            }
        }

        /// <summary>
        /// True when the background and size properties, any node, the node list or the info has
        /// changed since loading or since the last ClearRoomSynopticChanges. CanClose and
        /// OnDeactivate use it to decide whether to ask about saving.
        /// </summary>
        private bool IsRoomSynopticChanged
        {
            get
            {
                return SynopticProperties.HasDirtied ||
                       (SynopticNodes.Any(n => n.HasDirtied) || _isNumberOfSynopticNodesChanged) ||
                       Info.HasDirtied;
            }
        }

        #endregion public Properties

        #region public Methods

        /// <summary>
        /// Async void, so a failure surfaces only as the alert below; the seat number sent is the
        /// room node's NodeId.
        /// </summary>
        public async void ActivateMic(SynopticNodeViewModel sender)
        {
            try
            {
                await _discussionService.ChangeSeatMicrophoneStateAsync(new SeatMicrophoneState
                {
                    SeatNumber = sender.RoomNode.NodeId,
                    MicrophoneState = MicrophoneState.On
                });
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert("Error", "Changing microphone state failed");
            }
        }

        /// <summary>
        /// When the plan has changed, the callback is only given from the dialog, and it receives
        /// true for both answers, so closing is never refused. Choosing save calls the synchronous
        /// SaveRoomSynoptic before clearing. Clearing the dirty flags in both answers means that if
        /// OnDeactivate runs afterwards, IsRoomSynopticChanged is false there and no second dialog
        /// appears.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            if (IsRoomSynopticChanged)
            {
                TelerikWindowManager.Confirm("Confirm",
                                             "Current room synoptic has changed, do you want to save it?",
                                             () =>
                                             {
                                                 _roomSynopticService.SaveRoomSynoptic(GetRoomSynoptic());
                                                 ClearRoomSynopticChanges();
                                                 _eventAggregator.Unsubscribe(this);
                                                 callback(true);
                                             },
                                             () =>
                                             {
                                                 ClearRoomSynopticChanges();
                                                 _eventAggregator.Unsubscribe(this);
                                                 callback(true);
                                             });
            }
            else
            {
                callback(true);
            }
        }

        /// <summary>
        /// Resets every dirty source read by IsRoomSynopticChanged, including the node-count flag,
        /// without changing any data.
        /// </summary>
        public void ClearRoomSynopticChanges()
        {
            Info.ClearTheDirty();
            SynopticProperties.ClearTheDirty();
            foreach (var node in SynopticNodes)
            {
                node.ClearTheDirty();
            }
            _isNumberOfSynopticNodesChanged = false;
        }

        public async void DeactivateMic(SynopticNodeViewModel sender)
        {
            try
            {
                await _discussionService.ChangeSeatMicrophoneStateAsync(new SeatMicrophoneState
                {
                    SeatNumber = sender.RoomNode.NodeId,
                    MicrophoneState = MicrophoneState.Off
                });
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert("Error", "Changing microphone state failed");
            }
        }

        /// <summary>
        /// Builds the saveable plan from the current view models: the color in its string form,
        /// width and height truncated to int, and one RoomSynopticNode per synoptic node.
        /// BackgroundImage stays unset when the properties hold no image.
        /// </summary>
        public CoCon.Client.Framework.Services.RoomConfiguration.RoomSynoptic.RoomSynoptic GetRoomSynoptic()
        {
            var roomSynoptic = new CoCon.Client.Framework.Services.RoomConfiguration.RoomSynoptic.RoomSynoptic
            {
                Id = Info.Id,
                Name = Info.Name,
                BackgroundColor = SynopticProperties.SynopticBackgroundColor.ToString(),
                Width = (int)SynopticProperties.SynopticWidth,
                Height = (int)SynopticProperties.SynopticHeight,
                Nodes = GetRoomSynopticNodes().ToArray()
            };

            if (SynopticProperties.BackgroundImage != null)
            {
                roomSynoptic.BackgroundImage = new BackgroundImage
                {
                    Data = GetBytesFromImage(SynopticProperties.BackgroundImage),
                    Height = SynopticProperties.BackgroundImageHeight,
                    Width = SynopticProperties.BackgroundImageWidth,
                    HorizontalOffset = SynopticProperties.BackgroundImageHorizontalOffset,
                    VerticalOffset = SynopticProperties.BackgroundImageVerticalOffset
                };
            }

            return roomSynoptic;
        }

        /// <summary>
        /// Delete removes the selected nodes and is marked handled so the scroll viewer does not
        /// act on the key as well.
        /// </summary>
        public void OnScrollViewerPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                RemoveSelectedSynopticNodesPrivately();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Presses with Ctrl held are left to the selection frame started in
        /// OnSynopticMouseLeftButtonDown. Only presses on the bare canvas, not on a node, set the
        /// pan start point, measured relative to the scroll viewer that raised the event.
        /// </summary>
        public void OnScrollViewerPreviewMouseLeftButtonDown(object source, MouseButtonEventArgs e)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
            {
                return;
            }

            if (e.OriginalSource is Canvas)
            {
                ScrollViewerOffsetStartPoint = e.GetPosition(source as IInputElement);
            }
        }

        /// <summary>
        /// Updates the pan point only while the left button is held without Ctrl and the pointer is
        /// over the bare canvas, so dragging a node does not pan the view.
        /// </summary>
        public void OnScrollViewerPreviewMouseMove(object source, MouseEventArgs e)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Control) != 0 || e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            if (e.OriginalSource is Canvas)
            {
                ScrollViewerOffsetMovingPoint = e.GetPosition(source as IInputElement);
            }
        }

        /// <summary>
        /// With Ctrl or Shift held the wheel zooms instead of scrolling. The event is marked
        /// handled even when the pointer is over a node rather than the canvas; in that case no
        /// zoom tuple is published. Positions relative to the enclosing Viewbox and to the scroll
        /// viewer are both passed on with the delta.
        /// </summary>
        public void OnScrollViewerPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0)
            {
                var canvas = e.OriginalSource as Canvas;
                if (canvas != null)
                {
                    var viewBox = canvas.FindSpecifiedParent<Viewbox>();

                    var pointMousePositionOnoViewBox = e.GetPosition(viewBox);
                    var pointMousePositionOnoScrollViewer = e.GetPosition(sender as IInputElement);

                    ZoomBoxChangeZooming = new Tuple<int, Point, Point>(e.Delta,
                                                                        pointMousePositionOnoViewBox,
                                                                        pointMousePositionOnoScrollViewer);
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Resizes the adorned control under a resize thumb by the drag delta, never below the
        /// thumb's own desired size; for example, width 100 with a change of -150 and a 10-wide
        /// thumb ends at 10. The source must be a Thumb whose parent is a FrameworkElementAdorner
        /// for the casts to succeed.
        /// </summary>
        public void OnSynopticDragDelta(object source, DragDeltaEventArgs e)
        {
            var item = (Thumb)source;
            var adorner = (FrameworkElementAdorner)item.Parent;
            var element = adorner.AdornedElement as AdornedControl;

            var width = Math.Max(element.Width + e.HorizontalChange, item.DesiredSize.Width);
            var height = Math.Max(e.VerticalChange + element.Height, item.DesiredSize.Height);

            element.Width = width;
            element.Height = height;
        }

        /// <summary>
        /// Accepts only drag data stored under the "nodes" format as a RoomNodesViewModel. Each
        /// selected unassigned node gets a 60-unit node at the drop point, shifted right by 60 per
        /// node so they form a row: dropping three nodes at (100, 40) puts them at x 100, 160 and
        /// 220, all at y 40. Node, room node and id are linked both ways, and each new node is
        /// selected.
        /// </summary>
        public void OnSynopticDrop(object sender, DragEventArgs e)
        {
            var data = e.Data.GetData("nodes") as RoomNodesViewModel;

            if (data != null)
            {
                var pointDropOnSynoptic = e.GetPosition(sender as IInputElement);
                var selectedNodes = data.GetSelectedUnassignedNodes();

                int locationDiffFactor = 0;
                foreach (var selectedNode in selectedNodes)
                {
                    var x = SYNOPTICNODE_DEFAULT_SIZE * locationDiffFactor + Convert.ToInt32(pointDropOnSynoptic.X);
                    var y = Convert.ToInt32(pointDropOnSynoptic.Y);

                    var synopticNode = new SynopticNodeViewModel(new RoomSynopticNode
                    {
                        X = x,
                        Y = y,
                        Width = SYNOPTICNODE_DEFAULT_SIZE,
                        Height = SYNOPTICNODE_DEFAULT_SIZE,
                        Label = "Seat",
                        LabelLocation = SynopticNodeLabelLocation.below,
                        LabelFontSize = 12,
                        NodeIdFontSize = 12
                    });
                    selectedNode.SynopticNode = synopticNode;
                    synopticNode.NodeId = selectedNode.NodeId;
                    synopticNode.RoomNode = selectedNode;
                    synopticNode.Select();

                    SynopticNodes.Add(synopticNode);
                    locationDiffFactor++;
                }

                // The drop consumes unassigned nodes, so the add-by-click guard is refreshed.
                NotifyOfPropertyChange(() => CanAddRoomNodeByClick);
            }
        }

        /// <summary>
        /// Any press on the bare canvas first clears the current selection. With exactly Ctrl held
        /// and click placement off, a SelectionFrameAdorner starting at the press point is added to
        /// the synoptic's adorner layer; its end-of-selection notice calls
        /// UpdateSynopticNodesInSelection.
        /// </summary>
        public void OnSynopticMouseLeftButtonDown(object source, MouseButtonEventArgs e)
        {
            if (e.OriginalSource is Canvas)
            {
                var synoptic = (ItemsControl)source;

                var selectedNodes = synoptic.Items.OfType<SynopticNodeViewModel>().Where(o => o.IsSelected);
                foreach (var synopticNodeViewModel in selectedNodes)
                {
                    synopticNodeViewModel.Unselect();
                }

                if (!AddRoomNodeByClick && Keyboard.Modifiers == ModifierKeys.Control)
                {
                    _startPointToMakeSelectionForSynopticNodes = e.GetPosition(e.Source as IInputElement);
                    var layer = AdornerLayer.GetAdornerLayer(synoptic);
                    var adorner = new SelectionFrameAdorner(synoptic, _startPointToMakeSelectionForSynopticNodes);
                    adorner.NotifyEndOfSelection += UpdateSynopticNodesInSelection;
                    layer.Add(adorner);
                }
            }
        }

        /// <summary>
        /// In click placement mode, a release on the bare canvas places the currently selected room
        /// node so that its top-left corner sits half a grid size up and left of the pointer; for
        /// example, with grid size 20 a release at (200, 150) gives X 190 and Y 140. Selection then
        /// moves to the next room node. With no selected room node, the mode is switched off
        /// instead.
        /// </summary>
        public void OnSynopticMouseUp(MouseButtonEventArgs e)
        {
            if (e.OriginalSource is Canvas && AddRoomNodeByClick)
            {
                var roomNode = RoomNodes.SelectedRoomNode;

                if (roomNode != null)
                {
                    var x = (int)e.GetPosition(e.Source as IInputElement).X - SynopticProperties.BackgroundGridSize / 2;
                    var y = (int)e.GetPosition(e.Source as IInputElement).Y - SynopticProperties.BackgroundGridSize / 2;

                    var synopticNode = new SynopticNodeViewModel(new RoomSynopticNode
                    {
                        X = x,
                        Y = y,
                        Width = SYNOPTICNODE_DEFAULT_SIZE,
                        Height = SYNOPTICNODE_DEFAULT_SIZE,
                        Label = "Seat"
                    });

                    roomNode.SynopticNode = synopticNode;
                    synopticNode.RoomNode = roomNode;
                    synopticNode.NodeId = roomNode.NodeId;
                    synopticNode.LabelFontSize = 12;
                    synopticNode.NodeIdFontSize = 12;
                    synopticNode.Select();

                    SynopticNodes.Add(synopticNode);

                    NotifyOfPropertyChange(() => CanAddRoomNodeByClick);

                    GoToNextRoomNode(roomNode.NodeId);
                }
                else
                {
                    AddRoomNodeByClick = false;
                }
            }
        }

        public void RemoveSynopticNodes()
        {
            RemoveSelectedSynopticNodesPrivately();
        }

        public async void RoomSynopticNameEditingFinished(EditingFinishedEventArgs e)
        {
            // Info takes the name returned by the service rather than the edited header, so the
            // server's version wins.
            try
            {
                // A failed rename leaves Info.Name unchanged.
                var roomSynoptic = await _roomSynopticService.RenameRoomSynopticAsync(Info.Id, e.NewHeader);
                Info.Name = roomSynoptic.Name;
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert("Error", "Rename room synoptic failed");
            }
        }

        /// <summary>
        /// Moves click placement on to the next room node without placing the current one; the mode
        /// ends when no node follows.
        /// </summary>
        public void SkipRoomNode()
        {
            if (RoomNodes.SelectedRoomNode != null)
            {
                GoToNextRoomNode(RoomNodes.SelectedRoomNode.NodeId);
            }
        }

        #endregion public Methods

        #region Overriden Methods

        /// <summary>
        /// Async void override: the base call and the subscription happen synchronously, and the
        /// rest runs after a 500 ms delay and the awaits. The reloaded plan replaces the properties
        /// built in the constructor. Loaded nodes with no matching room node are still shown but
        /// stay unlinked. The collection handler is attached only after the reload, so loading does
        /// not count as a change to the node list. Microphone states are fetched last and applied
        /// to RoomNodes. IsBusy is reset even when loading fails.
        /// </summary>
        protected override async void OnActivate()
        {
            try
            {
                base.OnActivate();

                _eventAggregator.Subscribe(this);

                IsBusy = true;
                await Task.Delay(500);
                var roomSynoptic = await _roomSynopticService.GetRoomSynopticAsync(Info.Id);
                SynopticProperties = new SynopticPropertiesViewModel(roomSynoptic);

                // Cleared rather than replaced, so the view's binding keeps the same collection.
                SynopticNodes.Clear();
                foreach (var roomSynopticNode in roomSynoptic.Nodes)
                {
                    var synopticNode = new SynopticNodeViewModel(roomSynopticNode);
                    var roomNode = RoomNodes.GetRoomNode(roomSynopticNode.NodeId);
                    if (roomNode != null)
                    {
                        synopticNode.RoomNode = roomNode;
                        roomNode.SynopticNode = synopticNode;
                    }
                    SynopticNodes.Add(synopticNode);
                }

                SynopticNodes.CollectionChanged += SynopticNodes_CollectionChanged;

                var seatMicStates = await _discussionService.SeatMicrophoneStatesAsync();
                RoomNodes.ChangeNodesAudioInputStates(seatMicStates);
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert("Error", "Load room synoptic failed");
            }
            finally
            {
                IsBusy = false;
            }
        }

        protected override void OnDeactivate(bool close)
        {
            // The confirm callbacks may run after this method has already cleared the nodes and
            // unsubscribed below, so the plan to save and the nodes to release are taken first.
            if (IsRoomSynopticChanged)
            {
                var roomSynoptic = GetRoomSynoptic();
                // These nodes, the ones linked to a room node, are the ones the no-save answer
                // passes to SelectedSynopticNodes to deassign their room nodes.
                var synopticNodesToRemove = SynopticNodes.Where(n => n.IsAssociatedWithRoomNode).ToList();
                TelerikWindowManager.Confirm("Confirm",
                                             "Current room synoptic has changed, do you want to save it?",
                                             async () =>
                                             {
                                                 // The save is started, and the changes are cleared
                                                 // at once, so the plan is no longer seen as
                                                 // changed; a failed save is reported when it ends.
                                                 var save = _roomSynopticService.SaveRoomSynopticAsync(roomSynoptic);
                                                 ClearRoomSynopticChanges();
                                                 try
                                                 {
                                                     await save;
                                                 }
                                                 catch (Exception)
                                                 {
                                                     TelerikWindowManager.Alert("Error", "Save room synoptic failed");
                                                 }
                                             },
                                             () =>
                                             {
                                                 SelectedSynopticNodes(synopticNodesToRemove);
                                                 ClearRoomSynopticChanges();
                                             });
            }

            // The handler is detached before clearing, so emptying the list does not set the
            // node-count flag. The nodes are dropped and the subscription ended whatever the
            // dialog answer is.
            SynopticNodes.CollectionChanged -= SynopticNodes_CollectionChanged;
            SynopticNodes.Clear();
            _eventAggregator.Unsubscribe(this);
            base.OnDeactivate(close);
        }

        #endregion Overriden Methods

        #region Private Members

        /// <summary>
        /// Encodes the image as BMP when it is 1-bit indexed and as JPEG otherwise, and returns the
        /// memory stream's buffer. If creating the frame throws and the image has no metadata, the
        /// exception is dropped and Save still runs.
        /// </summary>
        private static byte[] GetBytesFromImage(BitmapSource imageC)
        {
            var stream = new MemoryStream();
            BitmapEncoder encoder = null;
            if (imageC.Format == PixelFormats.Indexed1)
            {
                encoder = new BmpBitmapEncoder();
            }
            else
            {
                encoder = new JpegBitmapEncoder();
            }

            try
            {
                encoder.Frames.Add(BitmapFrame.Create(imageC));
            }
            catch (Exception ex)
            {
                if (imageC.Metadata != null)
                {
                    throw ex;
                }
            }

            encoder.Save(stream);

            var bytes = stream.GetBuffer();
            stream.Close();
            stream.Dispose();

            return bytes;
        }

        /// <summary>
        /// Tests whether a node's top-left corner lies strictly inside the frame enlarged up and to
        /// the left by the node size, so a node counts as soon as any part of it overlaps the
        /// frame. The four branches only order the corners for each drag direction. Example:
        /// dragging from (200, 200) to (100, 100) with size 60 accepts X and Y from 41 to 199.
        /// Points are truncated to int first.
        /// </summary>
        private bool CheckIfSynopticNodeInRectangle(Point startPoint,
                                                    Point endPoint,
                                                    int synopticNodeX,
                                                    int synopticNodeY,
                                                    int synopticNodeSize)
        {
            if (startPoint.X > endPoint.X)
            {
                if (startPoint.Y > endPoint.Y)
                {
                    if ((int)endPoint.X - synopticNodeSize < synopticNodeX &&
                        synopticNodeX < (int)startPoint.X &&
                        (int)endPoint.Y - synopticNodeSize < synopticNodeY &&
                        synopticNodeY < (int)startPoint.Y)
                    {
                        return true;
                    }
                }
                else
                {
                    if ((int)endPoint.X - synopticNodeSize < synopticNodeX &&
                        synopticNodeX < (int)startPoint.X &&
                        (int)startPoint.Y - synopticNodeSize < synopticNodeY &&
                        synopticNodeY < (int)endPoint.Y)
                    {
                        return true;
                    }
                }
            }
            else
            {
                if (startPoint.Y > endPoint.Y)
                {
                    if ((int)startPoint.X - synopticNodeSize < synopticNodeX &&
                        synopticNodeX < (int)endPoint.X &&
                        (int)endPoint.Y - synopticNodeSize < synopticNodeY &&
                        synopticNodeY < (int)startPoint.Y)
                    {
                        return true;
                    }
                }
                else
                {
                    if ((int)startPoint.X - synopticNodeSize < synopticNodeX &&
                        synopticNodeX < (int)endPoint.X &&
                        (int)startPoint.Y - synopticNodeSize < synopticNodeY &&
                        synopticNodeY < (int)endPoint.Y)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Lazy projection; GetRoomSynoptic materializes it with ToArray while building the plan.
        /// </summary>
        private IEnumerable<RoomSynopticNode> GetRoomSynopticNodes()
        {
            return SynopticNodes.Select(n => n.ToRoomSynopticNode());
        }

        /// <summary>
        /// GoToNextNode reports whether a following node exists; when none does, click placement
        /// ends.
        /// </summary>
        private void GoToNextRoomNode(int currentNodeId)
        {
            var next = RoomNodes.GoToNextNode(currentNodeId);
            if (!next)
            {
                AddRoomNodeByClick = false;
            }
        }

        /// <summary>
        /// Shared by the Delete key, the remove action and the RoomNodeDeleted handler. The
        /// selection is copied into a list first, because removing nodes changes SynopticNodes
        /// during the loop.
        /// </summary>
        private void RemoveSelectedSynopticNodesPrivately()
        {
            var synopticNodesToRemove = SynopticNodes.Where(n => n.IsSelected).ToList();
            SelectedSynopticNodes(synopticNodesToRemove);
        }

        /// <summary>
        /// Deassigns each given node's room node by NodeId and removes the node from SynopticNodes,
        /// which marks the node list as changed while the collection handler is attached. An empty
        /// list changes nothing and raises no notifications.
        /// </summary>
        private void SelectedSynopticNodes(List<SynopticNodeViewModel> synopticNodeViewModels)
        {
            if (synopticNodeViewModels.Any())
            {
                foreach (var synopticNodeViewModel in synopticNodeViewModels)
                {
                    RoomNodes.DeassignNode(synopticNodeViewModel.NodeId);
                    SynopticNodes.Remove(synopticNodeViewModel);
                }

                NotifyOfPropertyChange(() => CanRemoveSynopticNodes);
                NotifyOfPropertyChange(() => CanAddRoomNodeByClick);
            }
        }

        /// <summary>
        /// Any add, remove or clear counts, including changes that end at the same node count.
        /// </summary>
        private void SynopticNodes_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            _isNumberOfSynopticNodesChanged = true;
        }

        /// <summary>
        /// Runs when the selection frame ends. A zero-size frame, with its end equal to its start,
        /// or releasing Ctrl before the end selects nothing. Otherwise every node overlapping the
        /// frame is selected, using its Size for both width and height. Nodes outside the frame are
        /// not unselected here; the canvas press already cleared the selection.
        /// </summary>
        private void UpdateSynopticNodesInSelection(Point endPointOfSelection)
        {
            if (_startPointToMakeSelectionForSynopticNodes != endPointOfSelection)
            {
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    foreach (var synopticNode in SynopticNodes)
                    {
                        if (CheckIfSynopticNodeInRectangle(_startPointToMakeSelectionForSynopticNodes,
                                                           endPointOfSelection,
                                                           synopticNode.X,
                                                           synopticNode.Y,
                                                           synopticNode.Size))
                        {
                            synopticNode.Select();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ctrl toggles the clicked node within the current selection. Without Ctrl, a click on an
        /// unselected node makes it the only selected node, while a click on an already selected
        /// node leaves the whole selection as it is. Focus then moves to the enclosing ScrollViewer
        /// so the Delete key reaches OnScrollViewerPreviewKeyDown.
        /// </summary>
        public void OnSynopticNodeMouseDown(SynopticNodeViewModel dataContext, DependencyObject source)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
            {
                dataContext.IsSelected = !dataContext.IsSelected;
            }
            else
            {
                if (!dataContext.IsSelected)
                {
                    foreach (var node in SynopticNodes.Where(o => o.IsSelected))
                    {
                        node.Unselect();
                    }
                    dataContext.Select();
                }
            }
            Keyboard.Focus(source.FindSpecifiedParent<ScrollViewer>());
        }

        #endregion Private Members

        /// <summary>
        /// Sends the room node's current offset for the seat with the node's id. The service call
        /// is synchronous, so IsBusy is true only for its duration and is reset even when the call
        /// throws.
        /// </summary>
        public void ChangeSensitivityOffset(SynopticNodeViewModel dataContext)
        {
            try
            {
                IsBusy = true;
                _roomConfigurationService.ChangeSeatSensitivityOffset(dataContext.NodeId, dataContext.RoomNode.SensitivityOffset);
            }
            catch (Exception)
            {
                TelerikWindowManager.Alert("Error", "Change seat sensitivity offset failed");
            }
            finally
            {
                IsBusy = false;
            }
        }

        #region Event handling

        /// <summary>
        /// Aggregator messages carry service-side types; Translate converts the state to the
        /// discussion MicrophoneState aliased above before RoomNodes applies it to that seat.
        /// </summary>
        public void Handle(SeatMicrophoneStateChanged message)
        {
            RoomNodes.ChangeAudioInputState(message.MicrophoneState.SeatNumber,
                                            message.MicrophoneState.MicrophoneState.Translate<MicrophoneState>());
        }

        /// <summary>
        /// Removes whatever synoptic nodes are currently selected; the message's contents are not
        /// read.
        /// </summary>
        public void Handle(RoomNodeDeleted message)
        {
            RemoveSelectedSynopticNodesPrivately();
        }

        public void Handle(SeatPriorityChanged message)
        {
            // The priority is translated to the room configuration SeatPriority before being
            // applied to the seat.
            RoomNodes.ChangePriority(message.SeatId, message.Priority.Translate<SeatPriority>());
        }

        /// <summary>
        /// Mirrors a synoptic node's selection onto the room node list and refreshes the remove
        /// guard, keeping both lists' selections in step.
        /// </summary>
        public void Handle(SynopticNodeSelectionChanged message)
        {
            if (message.IsSelected)
            {
                RoomNodes.SelectRoomNode(message.RoomNode);
            }
            else
            {
                RoomNodes.UnselectRoomNode(message.RoomNode);
            }

            NotifyOfPropertyChange(() => CanRemoveSynopticNodes);
        }

        public void Handle(UnitStateChanged message)
        {
            // Translates the whole unit only to read its connection status, which is applied by
            // unit id.
            RoomNodes.ChangeUnitConnectionStatus(message.Unit.Id, message.Unit.Translate<Unit>().ConnectionStatus);
        }

        public void Handle(RoomNodeSensitivityOffsetChanged message)
        {
            // Routes offset edits from elsewhere through ChangeSensitivityOffset, so they reach
            // the service with the same busy flag and error alert.
            ChangeSensitivityOffset(message.Node);
        }

        #endregion Event handling
    }
}
