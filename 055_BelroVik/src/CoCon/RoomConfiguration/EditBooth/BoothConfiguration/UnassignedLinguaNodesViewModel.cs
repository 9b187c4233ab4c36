/*
 * Keeps the list of lingua nodes that belong to no booth, and handles drags that return nodes to
 * that list. RefreshNodes rebuilds the list from service nodes, and the constructor uses it as
 * well. A drop asks IRoomConfigurationService to remove each dragged node from its booth; the list
 * itself changes only when RefreshNodes or the LinguaNodes setter is called again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CoCon.Client.Framework.Resources.Localization;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using CoCon.RoomConfiguration.EditBooth.Behaviors;
using Caliburn.Micro;

namespace CoCon.RoomConfiguration.EditBooth.BoothConfiguration
{
    public class UnassignedLinguaNodesViewModel : PropertyChangedBase
    {
        private ICollection<LinguaNodeViewModel> _linguaNodes;

        protected IRoomConfigurationService RoomConfigurationService;

        public UnassignedLinguaNodesViewModel(IRoomConfigurationService roomConfigurationService, IEnumerable<Node> nodes)
        {
            RoomConfigurationService = roomConfigurationService;
            RefreshNodes(nodes);
        }

        public ICollection<LinguaNodeViewModel> LinguaNodes
        {
            get { return _linguaNodes; }
            set
            {
                _linguaNodes = value;
                NotifyOfPropertyChange(() => LinguaNodes);
            }
        }

        /// <summary>
        /// Allows Move only when some dragged node is not already in the list, so dragging nodes 2
        /// and 6 while node 2 is listed is allowed, and dragging node 2 alone gives None.
        /// </summary>
        public void OnLinguaNodesDragOver(DragEventArgs e)
        {
            try
            {
                var viewModel = DragDropHelper.GetDraggingDetail(e);
                var draggedData = DragDropHelper.GetDraggingData(e);
                if (draggedData != null)
                {
                    if (draggedData.Nodes.Except(LinguaNodes.Select(o => o.NodeId)).Any())
                    {
                        e.Effects = DragDropEffects.Move;
                    }
                    else
                    {
                        e.Effects = DragDropEffects.None;
                    }
                }
                else
                {
                    e.Effects = DragDropEffects.None;
                }
                // A missing drop-details object throws here, and the catch turns that into effect
                // None; Handled is set in every case.
                viewModel.CurrentDraggedOverItem = Strings.RoomConfig_EditBooths_UnassignedInterpreterDesks_Head;
            }
            catch (Exception)
            {
                e.Effects = DragDropEffects.None;
            }
            finally
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Requests removal from a booth for each dragged node and marks the drop handled.
        /// </summary>
        public void OnLinguaNodesDrop(DragEventArgs e)
        {
            var draggedData = DragDropHelper.GetDraggingData(e);
            if (draggedData != null)
            {
                foreach (var node in draggedData.Nodes)
                {
                    // Each asynchronous removal is started, and the loop goes on to the next node
                    // without waiting for it.
                    RoomConfigurationService.RemoveNodeFromBoothAsync(node);
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// Replaces the whole collection instead of editing it, and the LinguaNodes setter raises
        /// one change notification for the new instance.
        /// </summary>
        public void RefreshNodes(IEnumerable<Node> nodes)
        {
            LinguaNodes = new BindableCollection<LinguaNodeViewModel>(nodes.Select(o => new LinguaNodeViewModel(o)));
        }
    }
}
