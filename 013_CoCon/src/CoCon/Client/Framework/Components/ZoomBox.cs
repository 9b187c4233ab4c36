/*
 * Zooms its content through a layout scale transform, in steps of 1.1. After each step it scrolls
 * the nearest ancestor scroll viewer so that a given point of the unscaled content lands at a
 * given position in the viewer. Zooming out never goes below scale 1.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CoCon.Client.Framework.Components
{
    /// <summary>
    /// Scales its content in steps and scrolls the enclosing scroll viewer so the point under the
    /// mouse stays where it was; driven by ZoomBoxBehavior.ChangeZooming.
    /// </summary>
    public class ZoomBox : ContentControl
    {
        private const double Step = 1.1;
        private readonly ScaleTransform _scale = new ScaleTransform(1, 1);

        public ZoomBox()
        {
            LayoutTransform = _scale;
        }

        public double Zoom => _scale.ScaleX;

        public void IncrementZoom(Point contentPoint, Point viewerPoint) => ZoomTo(Zoom * Step, contentPoint, viewerPoint);

        /// <summary>
        /// From 1.05, dividing gives 1.05 / 1.1 ≈ 0.955, which is raised to 1.
        /// </summary>
        public void DecrementZoom(Point contentPoint, Point viewerPoint) => ZoomTo(Math.Max(Zoom / Step, 1), contentPoint, viewerPoint);

        private void ZoomTo(double zoom, Point contentPoint, Point viewerPoint)
        {
            _scale.ScaleX = _scale.ScaleY = zoom;
            if (VisualTreeHelper.GetParent(this) is FrameworkElement parent && FindScrollViewer(parent) is ScrollViewer viewer)
            {
                // The layout is updated first so the viewer's extent already reflects the new
                // scale when the offsets are set.
                viewer.UpdateLayout();
                // A content x of 200 at zoom 1.1 sits at 220 in the scaled content. With a viewer
                // x of 50, the offset is 170, so that point stays at 50.
                viewer.ScrollToHorizontalOffset(contentPoint.X * zoom - viewerPoint.X);
                viewer.ScrollToVerticalOffset(contentPoint.Y * zoom - viewerPoint.Y);
            }
        }

        private static ScrollViewer FindScrollViewer(DependencyObject element)
        {
            for (var current = element; current != null; current = VisualTreeHelper.GetParent(current))
                if (current is ScrollViewer viewer) return viewer;
            return null;
        }
    }
}
