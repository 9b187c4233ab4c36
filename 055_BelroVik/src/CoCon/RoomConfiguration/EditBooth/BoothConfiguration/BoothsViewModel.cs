/*
 * Keeps the bindable list of booths and answers drag-over and drop events for existing booths and
 * for the new-booth target. Drop handlers read the dragged node ids from the payload and ask
 * IRoomConfigurationService to move each node, giving it a booth number and a desk position. Booth
 * list changes arrive through AddBooth, RemoveBooth and UpdateBooth; the drop handlers do not edit
 * Booths themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CoCon.Client.Framework.Resources.Localization;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using CoCon.RoomConfiguration.EditBooth.Behaviors;
using CoCon.RoomConfiguration.EditBooth.Behaviors.Data;
using Telerik.Windows.Controls.GridView;
using Caliburn.Micro;

namespace CoCon.RoomConfiguration.EditBooth.BoothConfiguration
{
    public class BoothsViewModel : PropertyChangedBase
    {
        private ICollection<BoothViewModel> _booths;

        protected IRoomConfigurationService RoomConfigurationService;

        public BoothsViewModel(IRoomConfigurationService roomConfigurationService, IEnumerable<Booth> booths)
        {
            RoomConfigurationService = roomConfigurationService;
            // Wraps each service booth in a BoothViewModel, carrying over its number and desks.
            Booths = new BindableCollection<BoothViewModel>(booths.Select(o => new BoothViewModel(o.Number, o.Desks)));
        }

        public ICollection<BoothViewModel> Booths
        {
            get { return _booths; }
            set
            {
                _booths = value;
                NotifyOfPropertyChange(() => Booths);
            }
        }

        /// <summary>
        /// Next free booth number is the highest existing number plus one, so booths 1, 2 and 5
        /// give 6, and an empty list gives 1.
        /// </summary>
        private int NewBoothNumber
        {
            get
            {
                if (Booths.Count != 0)
                {
                    return Booths.Max(o => o.BoothNumber) + 1;
                }
                else
                {
                    return 1;
                }
            }
        }

        public void AddBooth(int boothNumber, Desk[] desks)
        {
            Booths.Add(new BoothViewModel(boothNumber, desks));
        }

        public bool IsAssociated(int nodeId)
        {
            // True if any desk in any booth refers to the node.
            return Booths.Any(o => o.InterpreterDesks.Any(d => d.NodeId == nodeId));
        }

        /// <summary>
        /// The area around the booths never accepts a drop.
        /// </summary>
        public void OnBoothsDragOver(DragEventArgs e)
        {
            e.Effects = DragDropEffects.None;
            e.Handled = true;
        }

        /// <summary>
        /// Allows Move over a booth only when some dragged node is not yet in that booth, and
        /// writes the booth name into the drag details either way.
        /// </summary>
        public void OnDesksDragOver(BoothViewModel sender, DragEventArgs e)
        {
            try
            {
                DropIndicationDetails viewModel = DragDropHelper.GetDraggingDetail(e);
                DraggedData draggedData = DragDropHelper.GetDraggingData(e);
                if (draggedData != null)
                {
                    // Except removes the booth's own node ids: dragging nodes 5 and 7 onto a booth
                    // holding node 5 leaves 7, so Move is allowed, while dragging only node 5
                    // leaves nothing and gives None.
                    if (draggedData.Nodes.Except(sender.InterpreterDesks.Select(o => o.NodeId)).Any())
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
                // If the payload has no drop details, this line throws, and the catch sets the
                // effect to None.
                viewModel.CurrentDraggedOverItem = string.Format("{0} {1}", Strings.RoomConfig_EditBooths_DraggingDetail_Booth, sender.BoothNumber);
            }
            catch (Exception)
            {
                e.Effects = DragDropEffects.None;
            }
            finally
            {
                // Handled is set on every path, including after an exception.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Appends the dropped nodes after the booth's current desks, using 1-based positions.
        /// </summary>
        public void OnDesksDrop(BoothViewModel sender, DragEventArgs e)
        {
            var draggedData = DragDropHelper.GetDraggingData(e);
            if (draggedData != null)
            {
                for (int i = 1; i < draggedData.Nodes.Count + 1; i++)
                {
                    // The desk count is read on each pass; for a booth with 3 desks and 2 dropped
                    // nodes, if the count does not change, the positions are 4 and 5.
                    RoomConfigurationService.MoveNodeToBooth(draggedData.Nodes[i - 1], sender.BoothNumber, sender.InterpreterDesks.Count + i);
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// The new-booth target accepts Move for any drag, and falls back to None only if the drop
        /// details are missing and the assignment throws.
        /// </summary>
        public void OnNewBoothDragOver(DragEventArgs e)
        {
            try
            {
                e.Effects = DragDropEffects.Move;
                var viewmodel = DragDropHelper.GetDraggingDetail(e);
                viewmodel.CurrentDraggedOverItem = Strings.RoomConfig_EditBooths_DraggingDetail_NewBooth;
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
        /// Puts every dropped node into a new booth, at positions 1 to n.
        /// </summary>
        public void OnNewBoothDrop(DragEventArgs e)
        {
            try
            {
                DraggedData draggedData = DragDropHelper.GetDraggingData(e);
                if (draggedData != null)
                {
                    for (int i = 1; i < draggedData.Nodes.Count + 1; i++)
                    {
                        // NewBoothNumber is evaluated again on each pass, from whatever Booths
                        // holds at that moment.
                        RoomConfigurationService.MoveNodeToBooth(draggedData.Nodes[i - 1],
                            NewBoothNumber, i);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from the payload or the service is caught here, so the drop ends
                // with effect None.
                e.Effects = DragDropEffects.None;
            }
            finally
            {
                e.Handled = true;
            }
        }

        public void RemoveBooth(int boothNumber)
        {
            // SingleOrDefault expects booth numbers to be unique and throws
            // InvalidOperationException if two booths share one; an unknown number is ignored.
            var booth = Booths.SingleOrDefault(o => o.BoothNumber == boothNumber);
            if (booth != null)
            {
                Booths.Remove(booth);
            }
        }

        /// <summary>
        /// Replaces the desks of the matching booth with the given ones, in array order, and does
        /// nothing if no booth has that number.
        /// </summary>
        public void UpdateBooth(int boothNumber, Desk[] desks)
        {
            var booth = Booths.SingleOrDefault(o => o.BoothNumber == boothNumber);
            if (booth != null)
            {
                booth.InterpreterDesks.Clear();

                foreach (Desk desk in desks)
                {
                    booth.InterpreterDesks.Add(new InterpreterDeskViewModel(desk));
                }
            }
        }
    }
}
