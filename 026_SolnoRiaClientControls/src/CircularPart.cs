/*
 * Lookless control that keeps the same percentage, angle and radius state as CircularBar, but
 * takes its visuals from a style keyed to its own type. A change to Percentage recomputes Angle.
 * Changes to Angle and Radius call RenderArc, and the Loaded handler resynchronises Angle from
 * Percentage. Radius is an int here, unlike the double in CircularBar.
 */
using SolnoRia.ClientFramework;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SolnoRia.ClientControls
{
    public class CircularPart : Control
    {
        /// <summary>
        /// Defaults to -1. Its change callback calls RenderArc, the same as Angle.
        /// </summary>
        public static readonly DependencyProperty RadiusProperty =
            DependencyProperty.Register("Radius", typeof(int), typeof(CircularPart), new PropertyMetadata(-1, OnPropertyChanged));

        public static readonly DependencyProperty SegmentColorProperty =
            DependencyProperty.Register("SegmentColor", typeof(Brush), typeof(CircularPart), new PropertyMetadata(new SolidColorBrush(Colors.Pink)));

        public static readonly DependencyProperty StrokeThicknessProperty =
            DependencyProperty.Register("StrokeThickness", typeof(int), typeof(CircularPart), new PropertyMetadata(5));


        /// <summary>
        /// Defaults to 65. That value is not turned into an Angle until Loaded runs, because
        /// defaults do not fire callbacks.
        /// </summary>
        public static readonly DependencyProperty PercentageProperty =
            DependencyProperty.Register("Percentage", typeof(double), typeof(CircularPart), new PropertyMetadata(65.0, OnPercentageChanged));

        public static readonly DependencyProperty AngleProperty =
            DependencyProperty.Register("Angle", typeof(double), typeof(CircularPart), new PropertyMetadata(120.0, OnPropertyChanged));


        /// <summary>
        /// Overriding the default style key makes WPF look up a style keyed by typeof(CircularPart)
        /// in the theme resources instead of one for Control.
        /// </summary>
        static CircularPart()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CircularPart), new FrameworkPropertyMetadata(typeof(CircularPart)));
        }

        public CircularPart()
        {
            Loaded += CircularPart_Loaded;
        }

        /// <summary>
        /// Brings Angle in line with the default Percentage: 65 * 360 / 100 gives 234 degrees,
        /// replacing the default of 120.
        /// </summary>
        private void CircularPart_Loaded(object sender, RoutedEventArgs e)
        {
            Angle = (Percentage * 360) / 100;
            RenderArc();
        }

        public int Radius
        {
            get { return (int)GetValue(RadiusProperty); }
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
        /// Both casts assume the sender is a CircularPart. Example: 50 percent gives 180 degrees.
        /// </summary>
        private static void OnPercentageChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as CircularPart).Angle = ((sender as CircularPart).Percentage * 360) / 100;
        }

        public double Angle
        {
            get { return (double)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); }
        }

        private static void OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as CircularPart).RenderArc();
        }

        public void RenderArc()
        {
        }

        /// <summary>
        /// Uses the same mapping as in CircularBar: 0 degrees is at the top and angles grow
        /// clockwise in screen coordinates, so 90 with radius 10 gives (10,0).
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
