/*
 * Lets a RadGridView of lingua nodes act as a drag source through the attached IsEnabled property,
 * in the same way as the booth list behavior. Changing the property reaches SetIsEnabled, which
 * looks up or creates the behavior for that grid and then subscribes or unsubscribes its
 * drag-initialize and feedback handlers. A drag packs the selected nodes' ids and a shared
 * DropIndicationDetails object into the payload, and drop targets later read them through
 * DragDropHelper.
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
    public class LinguaNodeDragDropBehavior
    {
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(LinguaNodeDragDropBehavior), new PropertyMetadata(OnIsEnabledPropertyChanged));

        /// <summary>
        /// Keeps one behavior per grid, so that turning IsEnabled off detaches the very delegates
        /// that turning it on attached.
        /// </summary>
        private static readonly Dictionary<RadGridView, LinguaNodeDragDropBehavior> Instances = new Dictionary<RadGridView, LinguaNodeDragDropBehavior>();

        public RadGridView AssociatedObject { get; set; }

        public static bool GetIsEnabled(DependencyObject obj) => (bool)obj.GetValue(IsEnabledProperty);

        public static void OnIsEnabledPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) =>
            SetIsEnabled(dependencyObject, (bool)e.NewValue);

        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            // A null key, which arises when the target is not a RadGridView, makes the Dictionary
            // lookup throw ArgumentNullException.
            var behavior = GetAttachedBehavior(obj as RadGridView);
            behavior.AssociatedObject = obj as RadGridView;
            if (value)
            {
                behavior.Initialize();
            }
            else
            {
                behavior.CleanUp();
            }

            // Storing an unchanged value raises no further property-changed callback, so the
            // recursion that starts in OnIsEnabledPropertyChanged ends after one pass.
            obj.SetValue(IsEnabledProperty, value);
        }

        protected virtual void CleanUp() => this.UnsubscribeFromDragDropEvents();

        protected virtual void Initialize()
        {
            // Unsubscribing before subscribing leaves exactly one handler of each kind even if the
            // behavior is enabled twice.
            this.UnsubscribeFromDragDropEvents();
            this.SubscribeToDragDropEvents();
        }

        private static LinguaNodeDragDropBehavior GetAttachedBehavior(RadGridView gridview)
        {
            if (!Instances.ContainsKey(gridview))
            {
                Instances[gridview] = new LinguaNodeDragDropBehavior { AssociatedObject = gridview };
            }

            return Instances[gridview];
        }

        /// <summary>
        /// Runs only when the sender is a RadGridView; otherwise e.Data stays unset and drop
        /// targets find no DraggedData.
        /// </summary>
        private void OnDragInitialize(object sender, DragInitializeEventArgs e)
        {
            var viewModel = new DropIndicationDetails();
            var selectedItems = (sender as RadGridView)?.SelectedItems;
            if (selectedItems != null)
            {
                // The cast expects every selected row to be a LinguaNodeViewModel; a selection of
                // nodes 4 and 9 gives Nodes [4, 9], in selection order.
                DraggedData draggedItem = new DraggedData
                {
                    Nodes = selectedItems.Select(o => ((LinguaNodeViewModel)o).NodeId).ToList()
                };
                viewModel.CurrentDraggedItem = draggedItem;

                IDragPayload dragData = DragDropPayloadManager.GeneratePayload(null);
                // These payload keys are the ones DragDropHelper reads, so the two must change
                // together.
                dragData.SetData(nameof(DraggedData), draggedItem);
                dragData.SetData("DropDetails", viewModel);

                e.Data = dragData;
                // The drag visual displays the same DropIndicationDetails instance that targets
                // receive, and it uses the grid's DraggedItemTemplate resource, or null if that
                // resource is absent.
                e.DragVisual = new DragVisual
                {
                    Content = viewModel,
                    ContentTemplate = (AssociatedObject.Resources["DraggedItemTemplate"]) as DataTemplate
                };
                // Places the visual relative to the pointer using the start point inside the grid.
                e.DragVisualOffset = e.RelativeStartPoint;
                // Permits every effect, so targets decide between Move and None while the drag
                // passes over them.
                e.AllowedEffects = DragDropEffects.All;
            }
        }

        /// <summary>
        /// Shows the arrow cursor in every case, and sets Handled so the default feedback cursors
        /// are not applied.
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
