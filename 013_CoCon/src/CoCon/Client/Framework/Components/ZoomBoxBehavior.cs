/*
 * Lets a bound value drive a ZoomBox's zoom: assigning a Tuple of a step sign and two points calls
 * IncrementZoom when the first item is positive and DecrementZoom otherwise, passing both points
 * through; objects other than ZoomBox ignore the value.
 */
using System;
using System.Windows;

namespace CoCon.Client.Framework.Components
{
  public class ZoomBoxBehavior
  {
    public static readonly DependencyProperty ChangeZoomingProperty = DependencyProperty.RegisterAttached(
        "ChangeZooming",
        typeof(Tuple<int, Point, Point>), typeof(ZoomBoxBehavior), new PropertyMetadata(null,
            (o, e) =>
            {
              if (o is ZoomBox zb)
              {
                var changeZooming = (Tuple<int, Point, Point>) e.NewValue;
                // Zero counts as a decrement, so (0, p1, p2) zooms out just like (-1, p1, p2).
                if (changeZooming.Item1 > 0) zb.IncrementZoom(changeZooming.Item2, changeZooming.Item3);
                else zb.DecrementZoom(changeZooming.Item2, changeZooming.Item3);
              }
            }));

    public static Tuple<int, Point, Point> GetChangeZooming(DependencyObject obj)
    {
      return (Tuple<int, Point, Point>) obj.GetValue(ChangeZoomingProperty);
    }

    public static void SetChangeZooming(DependencyObject obj, Tuple<int, Point, Point> value)
    {
      obj.SetValue(ChangeZoomingProperty, value);
    }
  }
}
