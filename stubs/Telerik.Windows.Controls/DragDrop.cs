// Stand-in for Telerik UI for WPF: drag and drop on top of WPF's. A left-button drag past the system distance raises
// DragInitialize; the payload it sets is dragged with System.Windows.DragDrop; GiveFeedback is WPF's, forwarded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Telerik.Windows.DragDrop
{
    public class DragVisual : ContentControl { }

    public interface IDragPayload : IDataObject { }

    public static class DragDropPayloadManager
    {
        private class Payload : IDragPayload
        {
            private readonly DataObject _data = new DataObject();
            public object GetData(string format) => _data.GetData(format);
            public object GetData(Type format) => _data.GetData(format);
            public object GetData(string format, bool autoConvert) => _data.GetData(format, autoConvert);
            public bool GetDataPresent(string format) => _data.GetDataPresent(format);
            public bool GetDataPresent(Type format) => _data.GetDataPresent(format);
            public bool GetDataPresent(string format, bool autoConvert) => _data.GetDataPresent(format, autoConvert);
            public string[] GetFormats() => _data.GetFormats();
            public string[] GetFormats(bool autoConvert) => _data.GetFormats(autoConvert);
            public void SetData(object data) => _data.SetData(data);
            public void SetData(string format, object data) => _data.SetData(format, data);
            public void SetData(Type format, object data) => _data.SetData(format, data);
            public void SetData(string format, object data, bool autoConvert) => _data.SetData(format, data, autoConvert);
        }

        /// <summary>
        /// The converter argument is ignored, so the payload holds only the formats set on it;
        /// Telerik's payload asks the data converter for formats it does not hold.
        /// </summary>
        public static IDragPayload GeneratePayload(object dataConverter) => new Payload();

        public static object GetDataFromObject(object data, string format)
        {
            var dataObject = data as IDataObject;
            return dataObject != null && dataObject.GetDataPresent(format) ? dataObject.GetData(format) : null;
        }
    }

    public class DragInitializeEventArgs : RoutedEventArgs
    {
        public DragInitializeEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source) { }
        public object Data { get; set; }
        public object DragVisual { get; set; }
        public Point DragVisualOffset { get; set; }
        public Point RelativeStartPoint { get; set; }
        public System.Windows.DragDropEffects AllowedEffects { get; set; }
        public bool Cancel { get; set; }
    }

    public class GiveFeedbackEventArgs : RoutedEventArgs
    {
        private readonly System.Windows.GiveFeedbackEventArgs _inner;

        public GiveFeedbackEventArgs(RoutedEvent routedEvent, System.Windows.GiveFeedbackEventArgs inner) : base(routedEvent, inner.Source)
        {
            _inner = inner;
        }

        public System.Windows.DragDropEffects Effects => _inner.Effects;

        public void SetCursor(Cursor cursor)
        {
            Mouse.SetCursor(cursor);
            _inner.UseDefaultCursors = false;
            _inner.Handled = true;
        }
    }

    public class DragEventArgs : RoutedEventArgs
    {
        public object Data { get; set; }
        public System.Windows.DragDropEffects Effects { get; set; }
    }

    public delegate void DragInitializeEventHandler(object sender, DragInitializeEventArgs e);
    public delegate void GiveFeedbackEventHandler(object sender, GiveFeedbackEventArgs e);

    public static class DragDropManager
    {
        public static readonly RoutedEvent DragInitializeEvent = EventManager.RegisterRoutedEvent(
            "DragInitialize", RoutingStrategy.Bubble, typeof(DragInitializeEventHandler), typeof(DragDropManager));
        public static readonly RoutedEvent GiveFeedbackEvent = EventManager.RegisterRoutedEvent(
            "GiveFeedback", RoutingStrategy.Bubble, typeof(GiveFeedbackEventHandler), typeof(DragDropManager));

        private static readonly Dictionary<UIElement, Point?> DragStarts = new Dictionary<UIElement, Point?>();

        /// <summary>
        /// Registering a handler is enough to make the element a drag source here, whereas Telerik
        /// also requires DragDropManager.AllowDrag to be true on it.
        /// </summary>
        public static void AddDragInitializeHandler(DependencyObject element, DragInitializeEventHandler handler)
        {
            var uiElement = (UIElement)element;
            uiElement.AddHandler(DragInitializeEvent, handler);
            if (DragStarts.ContainsKey(uiElement)) return;
            DragStarts[uiElement] = null;
            uiElement.PreviewMouseLeftButtonDown += (s, e) => DragStarts[uiElement] = e.GetPosition(uiElement);
            uiElement.PreviewMouseLeftButtonUp += (s, e) => DragStarts[uiElement] = null;
            uiElement.PreviewMouseMove += (s, e) => StartDrag(uiElement, e);
            uiElement.GiveFeedback += (s, e) => uiElement.RaiseEvent(new GiveFeedbackEventArgs(GiveFeedbackEvent, e));
        }

        public static void RemoveDragInitializeHandler(DependencyObject element, DragInitializeEventHandler handler)
            => ((UIElement)element).RemoveHandler(DragInitializeEvent, handler);

        public static void AddGiveFeedbackHandler(DependencyObject element, GiveFeedbackEventHandler handler)
            => ((UIElement)element).AddHandler(GiveFeedbackEvent, handler);

        public static void RemoveGiveFeedbackHandler(DependencyObject element, GiveFeedbackEventHandler handler)
            => ((UIElement)element).RemoveHandler(GiveFeedbackEvent, handler);

        private static void StartDrag(UIElement element, MouseEventArgs e)
        {
            var start = DragStarts[element];
            if (start == null || e.LeftButton != MouseButtonState.Pressed) return;
            var delta = e.GetPosition(element) - start.Value;
            if (Math.Abs(delta.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(delta.Y) < SystemParameters.MinimumVerticalDragDistance) return;
            DragStarts[element] = null;
            var args = new DragInitializeEventArgs(DragInitializeEvent, e.OriginalSource) { RelativeStartPoint = start.Value };
            element.RaiseEvent(args);
            if (args.Cancel || args.Data == null) return;
            // DragVisual and DragVisualOffset are never read, so no visual follows the pointer
            // here, while Telerik shows the DragVisual during the drag.
            System.Windows.DragDrop.DoDragDrop(element, args.Data, args.AllowedEffects);
        }
    }
}

namespace Telerik.Windows.Data
{
    /// <summary>Groups items by a key and orders the groups by a sorting key; the grid applies it to its view.</summary>
    public class GroupDescriptor<TElement, TKey, TSortingKey> : System.ComponentModel.GroupDescription
    {
        public Func<TElement, TKey> GroupingExpression { get; set; }
        /// <summary>
        /// GroupSortingExpression is never read here, while Telerik orders the groups by it.
        /// </summary>
        public Func<IGrouping<TKey, TElement>, TSortingKey> GroupSortingExpression { get; set; }

        public override object GroupNameFromItem(object item, int level, System.Globalization.CultureInfo culture)
            => GroupingExpression((TElement)item);
    }
}
