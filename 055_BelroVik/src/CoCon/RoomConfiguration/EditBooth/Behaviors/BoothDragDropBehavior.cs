/*
 * Lets a RadListBox of interpreter desks act as a drag source through the attached IsEnabled
 * property. Setting the property goes through SetIsEnabled, which fetches or creates the behavior
 * kept for that list box and then attaches or detaches its drag handlers. When a drag starts, the
 * node ids of the selected desks go into a Telerik payload together with a DropIndicationDetails
 * object. That same object is the drag visual's content, so drop targets can read the ids and set
 * the text that is shown while dragging.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using CoCon.RoomConfiguration.EditBooth.BoothConfiguration;
using CoCon.RoomConfiguration.EditBooth.Behaviors.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.DragDrop;

namespace CoCon.RoomConfiguration.EditBooth.Behaviors
{
    public class BoothDragDropBehavior
    {
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(BoothDragDropBehavior), new PropertyMetadata(OnIsEnabledPropertyChanged));

        /// <summary>
        /// Maps each list box to its one behavior, so that disabling removes the same handler
        /// delegates that enabling added.
        /// </summary>
        private static readonly Dictionary<RadListBox, BoothDragDropBehavior> Instances = new Dictionary<RadListBox, BoothDragDropBehavior>();

        public RadListBox AssociatedObject { get; set; }

        public static bool GetIsEnabled(DependencyObject obj) => (bool)obj.GetValue(IsEnabledProperty);

        public static void OnIsEnabledPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) =>
            SetIsEnabled(dependencyObject, (bool)e.NewValue);

        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            // A non-RadListBox target becomes a null key here, and Dictionary throws
            // ArgumentNullException on it.
            var behavior = GetAttachedBehavior(obj as RadListBox);
            behavior.AssociatedObject = obj as RadListBox;
            if (value)
            {
                behavior.Initialize();
            }
            else
            {
                behavior.CleanUp();
            }

            // Writing back a value equal to the current one does not raise
            // OnIsEnabledPropertyChanged again, so the call coming from that callback stops here.
            obj.SetValue(IsEnabledProperty, value);
        }

        protected virtual void CleanUp() => this.UnsubscribeFromDragDropEvents();

        protected virtual void Initialize()
        {
            // Removing first keeps a single subscription of each handler when IsEnabled is set to
            // true more than once.
            this.UnsubscribeFromDragDropEvents();
            this.SubscribeToDragDropEvents();
        }

        private static BoothDragDropBehavior GetAttachedBehavior(RadListBox listBox)
        {
            if (!Instances.ContainsKey(listBox))
            {
                Instances[listBox] = new BoothDragDropBehavior { AssociatedObject = listBox };
            }

            return Instances[listBox];
        }

        /// <summary>
        /// Builds the payload from the current selection; if the sender is not a RadListBox,
        /// nothing is set and the drag carries no data.
        /// </summary>
        private void OnDragInitialize(object sender, DragInitializeEventArgs e)
        {
            var viewModel = new DropIndicationDetails();
            var selectedItems = (sender as RadListBox)?.SelectedItems;
            if (selectedItems != null)
            {
                // Every selected item must be an InterpreterDeskViewModel, or the cast throws; an
                // empty selection gives an empty node list.
                DraggedData draggedItem = new DraggedData
                {
                    Nodes = selectedItems.Select(o => ((InterpreterDeskViewModel)o).NodeId).ToList()
                };
                viewModel.CurrentDraggedItem = draggedItem;

                IDragPayload dragData = DragDropPayloadManager.GeneratePayload(null);
                // These keys must match the ones DragDropHelper reads on the drop side.
                dragData.SetData(nameof(DraggedData), draggedItem);
                dragData.SetData("DropDetails", viewModel);

                e.Data = dragData;
                // The visual shows the same DropIndicationDetails object that sits in the payload;
                // if no DraggedItemTemplate resource exists, the template is null.
                e.DragVisual = new DragVisual
                {
                    Content = viewModel,
                    ContentTemplate = (AssociatedObject.Resources["DraggedItemTemplate"]) as DataTemplate
                };
                // Offsets the visual by the point inside the list box where the drag began, so it
                // keeps its place relative to the pointer.
                e.DragVisualOffset = e.RelativeStartPoint;
                // Every effect is allowed here; each drop target narrows it by setting Effects in
                // its drag-over handler.
                e.AllowedEffects = DragDropEffects.All;
            }
        }

        /// <summary>
        /// Forces the arrow cursor whatever the current effect is; marking the event handled
        /// suppresses the default drag cursors.
        /// </summary>
        private void OnGiveFeedback(object sender, Telerik.Windows.DragDrop.GiveFeedbackEventArgs e)
        {
            e.SetCursor(Cursors.Arrow);
            e.Handled = true;
        }

        private void SubscribeToDragDropEvents()
        {
            DragDropManager.AddDragInitializeHandler(this.AssociatedObject, OnDragInitialize);
            DragDropManager.AddGiveFeedbackHandler(this.AssociatedObject, OnGiveFeedback);
        }

        private void UnsubscribeFromDragDropEvents()
        {
            DragDropManager.RemoveDragInitializeHandler(this.AssociatedObject, OnDragInitialize);
            DragDropManager.RemoveGiveFeedbackHandler(this.AssociatedObject, OnGiveFeedback);
        }
    }
}
