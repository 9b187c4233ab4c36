/*
 * Draws a progress ring segment whose sweep follows a percentage. Setting RatioLeft writes
 * Percentage, and Percentage writes Angle. Changes to Angle and Radius call RenderArc, which
 * places the start and end points of the ArcSegment in pathFigure and sizes pathRoot. When Radius
 * is left at -1, the first RenderArc with a non-zero layout size derives the radius from the
 * control's smaller side. SegmentColor and StrokeThickness have no change callback, so changing
 * them does not redraw the arc by itself.
 */
using SolnoRia.ClientFramework;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SolnoRia.ClientControls
{
    public partial class CircularBar : UserControl
    {
        /// <summary>
        /// A value of -1 asks RenderArc to derive the radius from the control's actual size.
        /// </summary>
        public static readonly DependencyProperty RadiusProperty =
            DependencyProperty.Register("Radius", typeof(double), typeof(CircularBar), new PropertyMetadata(-1d, OnPropertyChanged));

        public static readonly DependencyProperty SegmentColorProperty =
            DependencyProperty.Register("SegmentColor", typeof(Brush), typeof(CircularBar), new PropertyMetadata(new SolidColorBrush(Colors.Pink)));

        public static readonly DependencyProperty StrokeThicknessProperty =
            DependencyProperty.Register("StrokeThickness", typeof(int), typeof(CircularBar), new PropertyMetadata(5));

        public static readonly DependencyProperty PercentageProperty =
            DependencyProperty.Register("Percentage", typeof(double), typeof(CircularBar), new PropertyMetadata(0.0, OnPercentageChanged));

        public static readonly DependencyProperty RatioLeftProperty =
            DependencyProperty.Register("RatioLeft", typeof(double), typeof(CircularBar), new PropertyMetadata(1.0, OnRatioLeftChanged));

        public static readonly DependencyProperty AngleProperty =
            DependencyProperty.Register("Angle", typeof(double), typeof(CircularBar), new PropertyMetadata(120.0, OnPropertyChanged));

        /// <summary>
        /// Holds -1 until the layout size is measured. Once it is non-zero it is never reset, so
        /// auto-sizing happens at most once per instance.
        /// </summary>
        private double minSize = -1;

        public CircularBar()
        {
            InitializeComponent();

            Loaded += CircularBar_Loaded;
        }

        /// <summary>
        /// Defaults are not pushed through change callbacks, so the default Angle of 120 does not
        /// match the default Percentage of 0 until it is recomputed here. RenderArc is then called
        /// explicitly in case Angle did not change.
        /// </summary>
        private void CircularBar_Loaded(object sender, RoutedEventArgs e)
        {
            Angle = (Percentage * 360) / 100;
            RenderArc();
        }

        public double Radius
        {
            get { return (double)GetValue(RadiusProperty); }
            set { SetValue(RadiusProperty, value); }
        }

        public Brush SegmentColor
        {
            get { return (Brush)GetValue(SegmentColorProperty); }
            set { SetValue(SegmentColorProperty, value); }
        }

        public int StrokeThickness
        {
            get { return (int)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        public double Percentage
        {
            get { return (double)GetValue(PercentageProperty); }
            set { SetValue(PercentageProperty, value); }
        }

        /// <summary>
        /// Maps a percentage to degrees, for example 25 becomes 90. Setting Angle then triggers a
        /// redraw through OnPropertyChanged.
        /// </summary>
        private static void OnPercentageChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as CircularBar).Angle = ((sender as CircularBar).Percentage * 360) / 100;
        }

        public double RatioLeft
        {
            get { return (double)GetValue(RatioLeftProperty); }
            set { SetValue(RatioLeftProperty, value); }
        }

        /// <summary>
        /// RatioLeft is the fraction remaining, so 0.25 becomes Percentage 75 and then Angle 270.
        /// SetCurrentValue changes Percentage without replacing any binding on it.
        /// </summary>
        private static void OnRatioLeftChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CircularBar circularBar)
            {
                d.SetCurrentValue(PercentageProperty, (1 - circularBar.RatioLeft) * 100);
            }
        }

        public double Angle
        {
            get { return (double)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); }
        }

        private static void OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as CircularBar).RenderArc();
        }

        /// <summary>
        /// Auto-size path: when the control is still 0 wide or high, it resets minSize and waits
        /// for a later change. Otherwise it sets Radius to half the smaller side, and that change
        /// re-enters RenderArc through OnPropertyChanged, this time to draw.
        /// </summary>
        public void RenderArc()
        {
            if (Radius == -1 && minSize == -1)
            {
                minSize = Math.Min(thisControl.ActualHeight, thisControl.ActualWidth);
                if (minSize == 0)
                {
                    minSize = -1;
                    return;
                }

                double halfSize = minSize / 2;
                SetCurrentValue(RadiusProperty, halfSize);

                return;
            }

            // The arc runs along the middle of the stroke. StrokeThickness / 2 is integer
            // division, so a thickness of 5 subtracts 2: a Radius of 50 gives 48.
            double innerCircleRadius = Radius - StrokeThickness / 2;
            Point startPoint = new Point(innerCircleRadius, 0);
            // Coordinates come back relative to the centre and are shifted by the inner radius
            // into the box's top-left space. Example: Angle 90 with radius 48 gives (48,0), which
            // becomes (96,48).
            Point endPoint = ComputeCartesianCoordinate(Angle, innerCircleRadius);

            endPoint.X += innerCircleRadius;
            endPoint.Y += innerCircleRadius;

            // The box includes the full stroke width, so 48 * 2 + 5 gives 101. The shift by half
            // the stroke below keeps the stroke inside it, so the start point becomes (50,2).
            pathRoot.Width = innerCircleRadius * 2 + StrokeThickness;
            pathRoot.Height = innerCircleRadius * 2 + StrokeThickness;

            startPoint.X += StrokeThickness / 2;
            startPoint.Y += StrokeThickness / 2;
            endPoint.X += StrokeThickness / 2;
            endPoint.Y += StrokeThickness / 2;

            pathFigure.StartPoint = startPoint;

            // change the endPoint if start and end is equal so the path isn't missing on a ratio of 1
            if (startPoint.X == Math.Round(endPoint.X) && startPoint.Y == Math.Round(endPoint.Y))
            {
                endPoint.X -= 0.01;
            }

            arcSegment.Point = endPoint;
            var size = new Size(innerCircleRadius, innerCircleRadius);
            arcSegment.Size = size;

            // Sweeps over half a circle need the large-arc flag, otherwise the short way round is
            // drawn.
            bool largeArc = Angle > 180;
            arcSegment.IsLargeArc = largeArc;
        }

        /// <summary>
        /// Uses the same geometry as RenderArc, but the arc lies on Radius itself rather than inset
        /// by half the stroke. The points are not shifted, while pathRoot still adds
        /// StrokeThickness to its size. It does not take the auto-size path, so Radius is used as
        /// it stands, even at -1.
        /// </summary>
        public void RenderFullRadiusArc()
        {
            Point startPoint = new Point(Radius, 0);
            Point endPoint = ComputeCartesianCoordinate(Angle, Radius);

            endPoint.X += Radius;
            endPoint.Y += Radius;

            pathRoot.Width = Radius * 2 + StrokeThickness;
            pathRoot.Height = Radius * 2 + StrokeThickness;

            bool largeArc = Angle > 180;
            Size outerArcSize = new Size(Radius, Radius);

            pathFigure.StartPoint = startPoint;

            // change the endPoint if start and end is equal so the path isn't missing on a ratio of 1
            if (startPoint.X == Math.Round(endPoint.X) && startPoint.Y == Math.Round(endPoint.Y))
            {
                endPoint.X -= 0.01;
            }

            arcSegment.Point = endPoint;
            arcSegment.Size = outerArcSize;
            arcSegment.IsLargeArc = largeArc;
        }

        /// <summary>
        /// Subtracting 90 degrees puts 0 at twelve o'clock. Because screen y points down, angles
        /// increase clockwise: 180 with radius 10 gives (0,10), directly below the centre.
        /// </summary>
        private Point ComputeCartesianCoordinate(double angle, double radius)
        {
            // convert to radians
            double angleRad = (Math.PI / 180.0) * (angle - (90));

            double x = (radius * Math.Cos(angleRad));
            double y = (radius * Math.Sin(angleRad));

            return new Point(x, y);
        }
    }
}
