/*
 * Lets a ScrollViewer be panned by dragging. Setting the start point records the pointer position
 * and the current scroll offsets. Each later moving point then scrolls by its distance from that
 * start, so the start must be set before the moving points of a drag.
 */
using System.Windows;
using System.Windows.Controls;

namespace CoCon.Client.Framework.Components
{
    public class ScrollViewerBehavior
    {
        /// <summary>
        /// These are static, so they are shared by every ScrollViewer using these properties, and
        /// only one drag at a time is tracked correctly.
        /// </summary>
        private static Point Start;
        private static double StartXOffset;
        private static double StartYOffset;

        public static readonly DependencyProperty OffsetStartPointProperty =
            DependencyProperty.RegisterAttached("OffsetStartPoint", typeof(Point), typeof(ScrollViewerBehavior),
            new PropertyMetadata(new Point(), (o, e) => {
                                     ScrollViewer scrollviewer = o as ScrollViewer;
                                     if (scrollviewer == null) return;
                                     // The callback runs only when the value changes, so setting
                                     // the same start point again keeps the offsets recorded
                                     // earlier.
                                     Start = (Point)e.NewValue;
                                     StartXOffset = scrollviewer.HorizontalOffset;
                                     StartYOffset = scrollviewer.VerticalOffset;
                                 }));
        
        public static readonly DependencyProperty OffsetMovingPointProperty =
            DependencyProperty.RegisterAttached("OffsetMovingPoint", typeof(Point), typeof(ScrollViewerBehavior),
                new PropertyMetadata(new Point(), (o, e) => {
                                         ScrollViewer scrollviewer = o as ScrollViewer;
                                         if (scrollviewer == null) return;
                                         Point moving = (Point)e.NewValue;
                                         // Offsets move opposite to the pointer. For example, a
                                         // start of (100, 50) with offsets (0, 200) and a moving
                                         // point of (80, 70) scroll to horizontal 20 and vertical
                                         // 180.
                                         scrollviewer.ScrollToHorizontalOffset(StartXOffset+Start.X - moving.X);
                                         scrollviewer.ScrollToVerticalOffset(StartYOffset+Start.Y - moving.Y);
                                     }));

        public static Point GetOffsetStartPoint(DependencyObject obj) {
            return (Point)obj.GetValue(OffsetStartPointProperty);
        }
        public static void SetOffsetStartPoint(DependencyObject obj, Point value) {
            obj.SetValue(OffsetStartPointProperty, value);
        }
        
        
        public static Point GetOffsetMovingPoint(DependencyObject obj) {
            return (Point)obj.GetValue(OffsetMovingPointProperty);
        }
        public static void SetOffsetMovingPoint(DependencyObject obj, Point value) {
            obj.SetValue(OffsetMovingPointProperty, value);
        }
    }
}
