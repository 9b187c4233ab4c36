/*
 * Shows extra UI over a content control through an adorner. When the control loads, its
 * AdornerContent is wrapped in a FrameworkElementAdorner and added to the nearest adorner layer.
 * When it unloads, the adorner is taken out of the layer and lets go of its child. The adorner
 * keeps that child as its one logical and visual child, measures it with the constraint it is
 * given, and places it either over the control's bounds or centered on them at the child's own
 * size.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace CoCon.Client.Framework.Components
{
    /// <summary>
    /// A content control that shows its AdornerContent (for example resize thumbs) in a
    /// FrameworkElementAdorner over itself while it is loaded.
    /// </summary>
    public class AdornedControl : ContentControl
    {
        /// <summary>
        /// The property is registered with no metadata, so it has no default and no change
        /// callback. Setting AdornerContent after the control has loaded does not replace an
        /// adorner that is already showing.
        /// </summary>
        public static readonly DependencyProperty AdornerContentProperty = DependencyProperty.Register(
            "AdornerContent", typeof(FrameworkElement), typeof(AdornedControl));

        /// <summary>
        /// This is non-null only while an adorner sits in the layer, which keeps a repeated Loaded
        /// from adding a second one.
        /// </summary>
        private FrameworkElementAdorner _adorner;

        public FrameworkElement AdornerContent
        {
            get { return (FrameworkElement)GetValue(AdornerContentProperty); }
            set { SetValue(AdornerContentProperty, value); }
        }

        /// <summary>
        /// This is a plain property, read only when the adorner is built on load, so a later change
        /// takes effect on the next load.
        /// </summary>
        public AdornerPlacement AdornerPlacement { get; set; }

        public AdornedControl()
        {
            Loaded += (s, e) =>
            {
                var layer = AdornerLayer.GetAdornerLayer(this);
                // GetAdornerLayer returns null when no ancestor supplies an adorner layer, and the
                // content is then simply not shown.
                if (layer == null || AdornerContent == null || _adorner != null)
                    return;
                _adorner = new FrameworkElementAdorner(AdornerContent, this, AdornerPlacement);
                layer.Add(_adorner);
            };
            Unloaded += (s, e) =>
            {
                if (_adorner == null)
                    return;
                AdornerLayer.GetAdornerLayer(this)?.Remove(_adorner);
                // The content is detached so the same element can be hosted again by a new adorner
                // on a later load, because an element can have only one logical parent.
                _adorner.DisconnectChild();
                _adorner = null;
            };
        }
    }

    /// <summary>
    /// An adorner that hosts a framework element, arranged over the adorned element (Inside) or
    /// around it (Outside, by the child's own size).
    /// </summary>
    public class FrameworkElementAdorner : Adorner
    {
        private readonly FrameworkElement _child;
        private readonly AdornerPlacement _placement;

        public FrameworkElementAdorner(FrameworkElement child, FrameworkElement adornedElement, AdornerPlacement placement)
            : base(adornedElement)
        {
            _child = child;
            _placement = placement;
            AddLogicalChild(child);
            AddVisualChild(child);
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index) => _child;

        protected override Size MeasureOverride(Size constraint)
        {
            _child.Measure(constraint);
            return _child.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var adorned = AdornedElement.RenderSize;
            // With Outside, a 120x40 child over a 100x20 element is placed at x = -(120-100)/2 =
            // -10 and y = -(40-20)/2 = -10, so it hangs 10 past each edge and stays centered. With
            // Inside, it is stretched to the element's size.
            if (_placement == AdornerPlacement.Inside)
                _child.Arrange(new Rect(adorned));
            else
                _child.Arrange(new Rect(-(_child.DesiredSize.Width - adorned.Width) / 2, -(_child.DesiredSize.Height - adorned.Height) / 2,
                    _child.DesiredSize.Width, _child.DesiredSize.Height));
            // The adorner reports the size it was offered, whatever the child took.
            return finalSize;
        }

        public void DisconnectChild()
        {
            RemoveLogicalChild(_child);
            RemoveVisualChild(_child);
        }
    }
}
