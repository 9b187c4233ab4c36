using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace CoCon.Client.Framework.Components
{
    /// <summary>
    /// Shaded rectangle drawn in an adorner over the element while the left button is dragged;
    /// removes itself on release.
    /// </summary>
    public class SelectionFrameAdorner : Adorner
    {
        private Point? startPoint;
        private Point? endPoint;
        private Rectangle selector;
        private UIElement adoredElemnt;
        private VisualCollection visuals;
        private Canvas adornerCanvas;

        public Action<Point> NotifyEndOfSelection;

        public SelectionFrameAdorner(UIElement adoredElemnt, Point? dragStartPoint) : base(adoredElemnt)
        {
            this.adoredElemnt = adoredElemnt;
            this.startPoint = dragStartPoint;
            // A transparent brush, unlike no brush, is hit-testable, so the adorner gets mouse
            // events over its whole area.
            this.adornerCanvas = new Canvas { Background = Brushes.Transparent };

            this.visuals = new VisualCollection(this) { adornerCanvas };

            selector = new Rectangle
            {
                Stroke = Brushes.Black,
                StrokeThickness = 2.0,
                Fill = Brushes.Gray,
                Opacity = 0.5
            };

            adornerCanvas.Children.Add(this.selector);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // Capture keeps move and up events coming when the pointer leaves the adorner.
                if (!IsMouseCaptured)
                    CaptureMouse();
                // repositon the drag selector on mouse-move
                endPoint = e.GetPosition(this);
                UpdateSelector();

                e.Handled = false;
            }
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            // release mouse capture
            if (IsMouseCaptured) ReleaseMouseCapture();
            // remove this adorner from adorner layer
            AdornerLayer adornerLayer = this.Parent as AdornerLayer;
            if (adornerLayer != null)
                adornerLayer.Remove(this);

            // Reports the last point seen while the button was held, or the release point if none was seen.
            NotifyEndOfSelection?.Invoke(this.endPoint ?? e.GetPosition(this));
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // The canvas fills the adorner so the selector can be placed anywhere over it.
            adornerCanvas.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        /// <summary>
        /// The canvas is only rendered because it is returned as a visual child.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return visuals.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return visuals[index];
        }

        private void UpdateSelector()
        {
            // calculate the top-left point of the rect to be drawn
            double x = Math.Min(this.startPoint.Value.X, this.endPoint.Value.X);
            double y = Math.Min(this.startPoint.Value.Y, this.endPoint.Value.Y);

            // calculate width and height of the rect to be drawn
            double width = Math.Abs(this.startPoint.Value.X - this.endPoint.Value.X);
            double height = Math.Abs(this.startPoint.Value.Y - this.endPoint.Value.Y);

            // update width, height and location of the rect
            this.selector.Width = width;
            this.selector.Height = height;
            Canvas.SetLeft(this.selector, x);
            Canvas.SetTop(this.selector, y);
        }
    }
}
