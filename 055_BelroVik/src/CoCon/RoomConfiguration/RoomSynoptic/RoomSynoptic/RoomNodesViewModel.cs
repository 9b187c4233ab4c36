/*
 * Wraps a room's seats as grid rows and keeps row selection, synoptic-node selection and per-seat
 * state in step. The constructor builds one RoomNodeViewModel per Seat, attaching its matching
 * units and sensitivity offset. State-change methods find a row by node or unit id and pass the
 * change on. Grid handlers copy cell edits to every selected assigned row, publish deletion on
 * Delete, and start a drag carrying this view model. _selectedRoomNodes changes only in
 * OnRoomNodesSelectionChanged, so SelectRoomNode and UnselectRoomNode act on the grid's
 * SelectedItems and let that event update the set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using CoCon.Client.Framework.Services.Discussion;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomInitialization;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomSynoptic;
using CoCon.RoomConfiguration.RoomSynoptic.Events;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using SeatPriority = CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration.SeatPriority;

namespace CoCon.RoomConfiguration.RoomSynoptic.RoomSynoptic
{
    public class RoomNodesViewModel : ViewAware
    {
        #region Traits

        /// <summary>
        /// Resolved once from the IoC container when the instance is created, and used only to
        /// publish RoomNodeDeleted.
        /// </summary>
        private readonly IEventAggregator _eventAggregator = IoC.Get<IEventAggregator>( null );



        #endregion

        #region Members

        /// <summary>
        /// Rows the grid reports as selected, with or without a SynopticNode; filtered by
        /// assignment wherever it is read.
        /// </summary>
        private readonly ICollection<RoomNodeViewModel> _selectedRoomNodes = new BindableCollection<RoomNodeViewModel>();
        private System.Windows.Controls.SelectionMode _roomNodesSelectionMode = System.Windows.Controls.SelectionMode.Extended;
        /// <summary>
        /// Mouse-down position relative to the grid, compared with the current position in
        /// OnRoomNodesPreviewMouseMove to decide whether a drag has started.
        /// </summary>
        private System.Windows.Point _roomNodesStartToDragPoint;

        private RoomNodeViewModel _selectedRoomNode;

        #endregion

        #region Builders

        public ICollection<SynopticNodeLabelLocation> AvailableLabelLocations { get; } =
            new BindableCollection<SynopticNodeLabelLocation>();

        public ICollection<RoomNodeViewModel> SeatNodes { get; set; } =
            new BindableCollection<RoomNodeViewModel>();

        public RoomNodesViewModel( ICollection<Node> nodes, ICollection<Unit> units, ICollection<SeatSensitivityOffset> seatSensitivityOffsets )
        {
            // Only Seat nodes become rows. Units are the entries whose Id appears in seat.Units,
            // and the offset is the entry whose SeatNumber equals seat.Id, or 0 if there is none.
            // SingleOrDefault throws if two offsets share a seat number.
            foreach ( Seat seat in nodes.OfType<Seat>() )
                SeatNodes.Add( new RoomNodeViewModel( seat,
                    units.Where( o => seat.Units.Any( u => u.Id == o.Id ) ),
                    seatSensitivityOffsets
                        .SingleOrDefault( x => x.SeatNumber == seat.Id )?.SensitivityOffset ?? 0 ) );

            InitAvailableLabelLocations();
        }

        #endregion

        #region Properties

        public System.Windows.Controls.SelectionMode RoomNodesSelectionMode
        {
            get => _roomNodesSelectionMode;
            set
            {
                _roomNodesSelectionMode = value;
                NotifyOfPropertyChange( () => RoomNodesSelectionMode );
            }
        }

        public RoomNodeViewModel SelectedRoomNode
        {
            get => _selectedRoomNode;
            set
            {
                _selectedRoomNode = value;
                NotifyOfPropertyChange( () => SelectedRoomNode );
            }
        }

        /// <summary>
        /// Null when no view is attached or the view is another type, so callers null-check before
        /// touching the grid.
        /// </summary>
        private RoomNodesView RoomNodesView => GetView( null ) as RoomNodesView;

        #endregion

        #region Methods

        public bool AnyUnassignedNode()
        {
            return SeatNodes.Any( n => n.SynopticNode == null );
        }

        public void ChangeAudioInputState( int nodeId, MicrophoneState state )
        {
            // Unknown ids are ignored through the null-conditional call; SingleOrDefault throws if
            // two rows share the id.
            SeatNodes.SingleOrDefault( n => n.NodeId == nodeId )?.ChangeAudioInputState( state );
        }

        public void ChangeNodesAudioInputStates( SeatMicrophoneState[] states )
        {
            foreach ( SeatMicrophoneState state in states )
                SeatNodes.SingleOrDefault( o => o.NodeId == state.SeatNumber )
                    ?.ChangeAudioInputState( state.MicrophoneState );
        }

        public void ChangeNodesSelectionMode( bool addSynopticNodeByClick )
        {
            // Click-to-add mode allows one row at a time; otherwise multi-selection is allowed.
            RoomNodesSelectionMode = addSynopticNodeByClick
                ? System.Windows.Controls.SelectionMode.Single
                : System.Windows.Controls.SelectionMode.Extended;
        }

        public void ChangePriority( int nodeId, SeatPriority priority )
        {
            SeatNodes.SingleOrDefault( n => n.NodeId == nodeId )?.ChangePriority( priority );
        }

        public void ChangeUnitConnectionStatus( int unitId, ConnectionStatus status )
        {
            // Finds the row whose units include unitId; throws if more than one row lists the same
            // unit.
            SeatNodes.SingleOrDefault( o => o.Units.Any( u => u.Id == unitId ) )
                ?.ChangeConnectionStatus( unitId, status );
        }

        public void DeassignNode( int nodeId )
        {
            SeatNodes.SingleOrDefault( o => o.NodeId == nodeId )?.DeassignSynopticNode();
        }

        public RoomNodeViewModel GetFirstUnassignedNode()
        {
            // Lowest NodeId without a SynopticNode, or null when every seat is assigned.
            return SeatNodes.OrderBy( n => n.NodeId ).FirstOrDefault( n => n.SynopticNode == null );
        }

        public RoomNodeViewModel GetNextUnassignedNode( int currentNodeId )
        {
            // Searches only ids above currentNodeId and does not wrap. Example: rows 1,2,3,5 with
            // 2 and 5 unassigned; currentNodeId 2 gives 5, and 5 gives null.
            return SeatNodes.OrderBy( n => n.NodeId )
                .FirstOrDefault( n => n.NodeId > currentNodeId && n.SynopticNode == null );
        }

        public RoomNodeViewModel GetRoomNode( int nodeId )
        {
            return SeatNodes.SingleOrDefault( x => x.NodeId == nodeId );
        }

        public bool GoToNextNode( int nodeId )
        {
            var result = false;
            var newSelectedItem = GetNextUnassignedNode( nodeId );

            // When no later unassigned row exists, selection is left unchanged and false is
            // returned.
            if ( newSelectedItem != null )
            {
                SelectedRoomNode = newSelectedItem;
                RoomNodesView?.SeatNodes.ScrollIntoView( SelectedRoomNode );
                result = true;
            }

            return result;
        }

        public IEnumerable<RoomNodeViewModel> GetSelectedUnassignedNodes()
        {
            // Deferred query, so it reflects the selection at enumeration time.
            return _selectedRoomNodes.Where( o => o.SynopticNode == null );
        }

        public void OnRoomNodesCellEditEnded( RadGridView sender, GridViewCellEditEndedEventArgs e )
        {
            // Compares string forms, so an edit from 5 to "5" counts as unchanged and nothing is
            // written.
            if ( e.NewData == null || e.NewData.ToString() == e.OldData?.ToString() )
                return;

            if ( sender.CurrentColumn is GridViewDataColumn column )
            {
                // The edit is applied to all selected assigned rows, not just the edited cell;
                // Handled marks the edit as processed.
                SetNodePropertyOfSelectedRoomNodes( column.DataMemberBinding.Path.Path, e.NewData );
                e.Handled = true;
            }
            else if ( sender.CurrentColumn is GridViewComboBoxColumn boxColumn )
            {
                SetNodePropertyOfSelectedRoomNodes( boxColumn.DataMemberBinding.Path.Path, e.NewData );
                e.Handled = true;
            }
        }

        private void SetNodePropertyOfSelectedRoomNodes( string bindingPath, object newValue )
        {
            // Selected rows without a SynopticNode are skipped.
            foreach ( RoomNodeViewModel roomNode in _selectedRoomNodes.Where( o => o.SynopticNode != null ) )
            {
                // Expects a path of at least two dot-separated segments. The first names a
                // RoomNodeViewModel property, and the second is looked up on that property's
                // declared type and set on roomNode.SynopticNode.
                var bindingPathSplit = bindingPath.Split( '.' );

                roomNode
                    .GetType()
                    .GetProperty( bindingPathSplit[0] )
                    .PropertyType
                    .GetProperty( bindingPathSplit[1] )
                    .SetValue( roomNode.SynopticNode, newValue );
            }
        }

        public void OnRoomNodesPreviewKeyDown( RadGridView sender, System.Windows.Input.KeyEventArgs e )
        {
            // Delete while a cell is being edited is left to the editor.
            if ( e.Key != System.Windows.Input.Key.Delete || sender.CurrentCell.IsInEditMode )
                return;

            // The event carries no node data.
            _eventAggregator.PublishOnUIThread( new RoomNodeDeleted() );
            e.Handled = true;
        }

        public void OnRoomNodesPreviewMouseLeftButtonDown( RadGridView sender, System.Windows.Input.MouseEventArgs e )
        {
            _roomNodesStartToDragPoint = e.GetPosition( sender );
        }

        public void OnRoomNodesPreviewMouseMove( RadGridView sender, System.Windows.Input.MouseEventArgs e )
        {
            if ( e.LeftButton != System.Windows.Input.MouseButtonState.Pressed )
                return;

            // Presses on a Thumb are excluded so they do not start a drag.
            if ( e.OriginalSource is System.Windows.Controls.Primitives.Thumb )
                return;

            // Presses that started with Y below 30, relative to the grid, never start a drag.
            if ( _roomNodesStartToDragPoint.Y < 30 )
                return;

            System.Windows.Point roomNodesDragPoint = e.GetPosition( sender );
            System.Windows.Vector diff = _roomNodesStartToDragPoint - roomNodesDragPoint;

            // Both axes must stay within the system minimums to return. Example: with minimums of
            // 4, moving 3 horizontally and 2 vertically returns, while moving 5 horizontally
            // starts the drag.
            if ( !( Math.Abs( diff.X ) > System.Windows.SystemParameters.MinimumHorizontalDragDistance ) &&
                 !( Math.Abs( diff.Y ) > System.Windows.SystemParameters.MinimumVerticalDragDistance ) )
                return;

            if ( sender?.CurrentCell != null && !sender.CurrentCell.IsInEditMode )
            {
                // The payload is this whole view model under the "nodes" format, so the drop
                // target can read the selection from it.
                var data = new System.Windows.DataObject( "nodes", this );

                // DoDragDrop blocks until the drop completes or is cancelled.
                System.Windows.DragDrop.DoDragDrop( sender, data, System.Windows.DragDropEffects.Move );
            }
        }

        public void OnRoomNodesSelectionChanged( SelectionChangeEventArgs e )
        {
            // Any exception is swallowed, so changes made before the failure stay applied.
            try
            {
                // Removals are processed before additions, and each row's synoptic-node selection
                // is mirrored as it enters or leaves the set.
                foreach ( RoomNodeViewModel roomNodeRemoved in e.RemovedItems.OfType<RoomNodeViewModel>() )
                {
                    roomNodeRemoved.SynopticNode?.Unselect();
                    _selectedRoomNodes.Remove( roomNodeRemoved );
                }

                foreach ( RoomNodeViewModel roomNodeAdded in e.AddedItems.OfType<RoomNodeViewModel>() )
                {
                    roomNodeAdded.SynopticNode?.Select();
                    _selectedRoomNodes.Add( roomNodeAdded );
                }
            }
            catch ( Exception )
            {
            }
        }

        private void InitAvailableLabelLocations()
        {
            // Adds one entry per enum value, in the order Enum.GetValues returns them.
            foreach ( object value in Enum.GetValues( typeof( SynopticNodeLabelLocation ) ) )
                AvailableLabelLocations.Add( (SynopticNodeLabelLocation) value );
        }

        public void SelectRoomNode( RoomNodeViewModel roomNode )
        {
            var roomNodesView = RoomNodesView;

            if ( roomNodesView == null )
                return;

            // Selecting through the grid raises SelectionChanged, which updates _selectedRoomNodes
            // and the synoptic node.
            roomNodesView.SeatNodes.SelectedItems.Add( roomNode );
        }

        public void UnselectRoomNode( RoomNodeViewModel roomNode )
        {
            var roomNodesView = RoomNodesView;

            if ( roomNodesView == null )
                return;

            roomNodesView.SeatNodes.SelectedItems.Remove( roomNode );
        }

        #endregion
    }
}
