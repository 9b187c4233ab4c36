/*
 * Wraps one stored synoptic node as an editable, bindable view model, with dirty tracking on its
 * geometry and label settings. It is built from a RoomSynopticNode and turned back into one by
 * ToRoomSynopticNode. Selection changes and sensitivity-offset requests are broadcast through the
 * shared event aggregator. Dragging a selected node moves every selected node on the parent canvas
 * by one shared offset. That offset is clamped so no selected node leaves the synoptic area, and
 * positions can optionally snap to the background grid.
 */
namespace CoCon.RoomConfiguration.RoomSynoptic.RoomSynoptic
{
    using System;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using CoCon.Client.Framework.Caliburn.Shell;
    using CoCon.Client.Framework.Extensions;
    using CoCon.Client.Framework.Services.RoomConfiguration.RoomSynoptic;
    using Caliburn.Micro;
    using CoCon.RoomConfiguration.RoomSynoptic.Events;

    public class SynopticNodeViewModel : PropertyChangedWithDirtySupportBase
    {
        /// <summary>
        /// Resolved from the IoC container when each instance is created, so the container must be
        /// configured before any node is built.
        /// </summary>
        private readonly IEventAggregator _eventAggregator = IoC.Get<IEventAggregator>();

        /// <summary>
        /// Set only when a drag begins on a node that is already selected; OnThumbDragDelta ignores
        /// deltas while it is false.
        /// </summary>
        private bool _dragStarted;

        private int _nodeId;
        private int _x;
        private int _y;
        private int _size;
        private bool _isSelected;
        private RoomNodeViewModel _roomNode;
        private string _label;
        private int _labelFontSize;
        private SynopticNodeLabelLocation _labelLocation;
        private int _nodeIdFontSize;

        /// <summary>
        /// Fields are assigned directly, so loading stored data bypasses the dirty-tracking
        /// setters. Only Width is read, and Size is later written back as both Width and Height.
        /// </summary>
        public SynopticNodeViewModel(RoomSynopticNode node)
        {
            _nodeId = node.NodeId;
            _x = node.X;
            _y = node.Y;
            _size = node.Width;
            _label = node.Label;
            _labelFontSize = node.LabelFontSize;
            _nodeIdFontSize = node.NodeIdFontSize;
            _labelLocation = node.LabelLocation;
        }

        public RoomSynopticNode ToRoomSynopticNode()
        {
            return new RoomSynopticNode
            {
                NodeId = this.NodeId,
                X = this.X,
                Y = this.Y,
                Height = this.Size,
                Width = this.Size,
                Label = this.Label,
                LabelFontSize = this.LabelFontSize,
                LabelLocation = this.LabelLocation,
                NodeIdFontSize = this.NodeIdFontSize
            };
        }

        /// <summary>
        /// Publishes the node it is given, which need not be this instance.
        /// </summary>
        public void SensitivityOffsetChanged(SynopticNodeViewModel node)
        {
            _eventAggregator.PublishOnUIThread(new RoomNodeSensitivityOffsetChanged(node));
        }

        /// <summary>
        /// Applies each drag delta to every selected node on the enclosing canvas, not only the
        /// dragged one. A first pass measures how far the group would cross an edge, and a second
        /// pass moves all selected nodes by the corrected offset.
        /// </summary>
        public void OnThumbDragDelta(object source, DragDeltaEventArgs e)
        {
            if (!this._dragStarted)
                return;

            // Expects the thumb to sit inside a Canvas whose DataContext is the
            // RoomSynopticViewModel and whose children are ContentPresenters holding node view
            // models. Any other data context ends this drag step.
            Canvas c = ((System.Windows.DependencyObject)source).FindSpecifiedParent<Canvas>();
            RoomSynopticViewModel m = c.DataContext as RoomSynopticViewModel;
            if (m == null)
                return;

            int snapSize = m.SynopticProperties.BackgroundGridSize;
            double hChange = 0;
            double vChange = 0;
            double eastChange = 0;
            Tuple<double, int> maxX = new Tuple<double, int>(0, 0);
            double northChange = 0;
            Tuple<double, int> maxY = new Tuple<double, int>(0, 0);
            // eastChange collects the most negative left overshoot, and maxX the largest X that
            // passes the right limit together with a node size; northChange and maxY do the same
            // for the top and bottom edges.
            foreach (ContentPresenter p in c.Children)
            {
                SynopticNodeViewModel node = (SynopticNodeViewModel)p.Content;
                double newX = node.X + e.HorizontalChange;
                double newY = node.Y + e.VerticalChange;
                if (node.IsSelected)
                {
                    if (newX < 0)
                        eastChange = Math.Min(eastChange, newX);
                    else if (newX > m.SynopticProperties.SynopticWidth - node.Size)
                        maxX = new Tuple<double, int>(Math.Max(maxX.Item1, newX), node.Size);
                    if (newY < 0)
                        northChange = Math.Min(northChange, newY);
                    else if (newY > m.SynopticProperties.SynopticHeight - node.Size)
                        maxY = new Tuple<double, int>(Math.Max(maxY.Item1, newY), node.Size);
                }
            }

            // Example with width 1000 and a selected node of size 50 at X 940: a delta of +30
            // gives newX 970, past 950, so hChange = 1000 - 50 + 30 - 970 = 10 and the node lands
            // at 950. A node at X 5 with a delta of -20 gives eastChange -15 and hChange -5,
            // landing at 0. A left overshoot takes precedence over a right one.
            if (eastChange < 0)
                hChange = (e.HorizontalChange - eastChange);
            else if (maxX.Item1 > 0)
                hChange = m.SynopticProperties.SynopticWidth - maxX.Item2 + e.HorizontalChange - maxX.Item1;
            else
                hChange = e.HorizontalChange;

            // Applies the same correction vertically, using SynopticHeight and the top edge.
            if (northChange < 0)
                vChange = (e.VerticalChange - northChange);
            else if (maxY.Item1 > 0)
                vChange = m.SynopticProperties.SynopticHeight - maxY.Item2 + e.VerticalChange - maxY.Item1;
            else
                vChange = e.VerticalChange;

            foreach (ContentPresenter p in c.Children)
            {
                SynopticNodeViewModel node = (SynopticNodeViewModel)p.Content;
                double newX = node.X + hChange;
                double newY = node.Y + vChange;
                if (node.IsSelected)
                {
                    // Snapping floors each coordinate to a multiple of BackgroundGridSize after
                    // clamping; with a grid size of 20, X 957 becomes 940.
                    if (m.SynopticProperties.IsSnapToGrid)
                    {
                        newX = Math.Floor(newX / snapSize) * snapSize;
                        newY = Math.Floor(newY / snapSize) * snapSize;
                    }
                    // The int cast truncates toward zero. Each assignment goes through the
                    // dirty-tracking setter and notifies the view.
                    node.X = (int)newX;
                    node.Y = (int)newY;
                }
            }
        }

        public void OnThumbDragStarted()
        {
            // Only a node that is already selected starts a drag, so pressing on an unselected
            // node moves nothing through this path.
            if (IsSelected)
                this._dragStarted = true;
        }

        public void OnThumbDragCompleted()
        {
            this._dragStarted = false;
        }

        /// <summary>
        /// Raises a notification but, unlike the geometry and label setters below, does not call
        /// NotifyDirtyChanging, so id changes are not tracked as edits.
        /// </summary>
        public int NodeId
        {
            get => this._nodeId;
            set
            {
                this._nodeId = value;
                this.NotifyOfPropertyChange(() => this.NodeId);
            }
        }

        public int X
        {
            get => this._x;
            set
            {
                // The pending value is reported to the dirty-tracking base before the field
                // changes, so the base still sees the old value.
                this.NotifyDirtyChanging(() => this.X, value);

                this._x = value;
                this.NotifyOfPropertyChange(() => this.X);
            }
        }

        public int Y
        {
            get => this._y;
            set
            {
                this.NotifyDirtyChanging(() => this.Y, value);

                this._y = value;
                this.NotifyOfPropertyChange(() => this.Y);
            }
        }

        public int Size
        {
            get => this._size;
            set
            {
                this.NotifyDirtyChanging(() => this.Size, value);

                this._size = value;
                this.NotifyOfPropertyChange(() => this.Size);
            }
        }

        /// <summary>
        /// Publishes SynopticNodeSelectionChanged only on a real change, carrying the current room
        /// node; Select and Unselect both go through this setter.
        /// </summary>
        public bool IsSelected
        {
            get => this._isSelected;
            set
            {
                if (_isSelected != value)
                {
                    this._isSelected = value;
                    this.NotifyOfPropertyChange(() => this.IsSelected);
                    _eventAggregator.PublishOnUIThread(new SynopticNodeSelectionChanged(this._isSelected, this._roomNode));
                }
            }
        }

        public void Select() => IsSelected = true;

        public void Unselect() => IsSelected = false;

        public bool IsAssociatedWithRoomNode => RoomNode != null;
        /// <summary>
        /// The context menu needs a linked room node whose CanDiscussion is true. The RoomNode
        /// setter raises both derived properties, so bindings refresh when the link changes.
        /// </summary>
        public bool CanAccessContextMenu => IsAssociatedWithRoomNode && RoomNode.CanDiscussion;
        public RoomNodeViewModel RoomNode
        {
            get => _roomNode;
            set
            {
                _roomNode = value;
                NotifyOfPropertyChange(() => RoomNode);
                NotifyOfPropertyChange(() => IsAssociatedWithRoomNode);
                NotifyOfPropertyChange(() => CanAccessContextMenu);
            }
        }

        public string Label
        {
            get { return _label; }
            set
            {
                NotifyDirtyChanging(() => Label, value);

                _label = value;
                NotifyOfPropertyChange(() => Label);
            }
        }

        public int LabelFontSize
        {
            get { return _labelFontSize; }
            set
            {
                NotifyDirtyChanging(() => LabelFontSize, value);

                _labelFontSize = value;
                NotifyOfPropertyChange(() => LabelFontSize);
            }
        }

        public SynopticNodeLabelLocation LabelLocation
        {
            get { return _labelLocation; }
            set
            {
                NotifyDirtyChanging(() => LabelLocation, value);

                _labelLocation = value;
                NotifyOfPropertyChange(() => LabelLocation);
            }
        }

        public int NodeIdFontSize
        {
            get { return _nodeIdFontSize; }
            set
            {
                NotifyDirtyChanging(() => NodeIdFontSize, value);

                _nodeIdFontSize = value;
                NotifyOfPropertyChange(() => NodeIdFontSize);
            }
        }
    }
}
