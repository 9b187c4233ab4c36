/*
 * Draws a circular arc whose sweep tracks a status value: Status, a fraction, is scaled to
 * Percentage and then to Angle. Each change to Angle or Radius, and every resize, calls RenderArc
 * to rebuild the path geometry. When no Radius is set, the first RenderArc after layout derives
 * one from the control's size, and that change re-enters RenderArc to draw. Setting
 * WirelessCapability or VotingSignage shows the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SolnoRia.ClientControls
{
    /// <summary>
    /// Interaction logic for SolnoRiaWirelessStatus.xaml
    /// </summary>
    public partial class SolnoRiaWirelessStatus : UserControl
    {
        /// <summary>
        /// The default of -1 marks the radius as unset, which makes RenderArc derive it from the
        /// control's size. Any change redraws the arc.
        /// </summary>
        public static readonly DependencyProperty RadiusProperty = DependencyProperty.Register("Radius",
            typeof(double), typeof(SolnoRiaWirelessStatus),
            new FrameworkPropertyMetadata(-1.0, FrameworkPropertyMetadataOptions.AffectsRender, OnPropertyChanged));

        public double Radius
        {
            get { return (double)GetValue(RadiusProperty); }
            set { SetValue(RadiusProperty, value); }
        }

        public static readonly DependencyProperty SegmentColorProperty = DependencyProperty.Register("SegmentColor",
            typeof(Brush), typeof(SolnoRiaWirelessStatus),
            new FrameworkPropertyMetadata(new SolidColorBrush(Colors.Pink), FrameworkPropertyMetadataOptions.AffectsRender));

        public Brush SegmentColor
        {
            get { return (Brush)GetValue(SegmentColorProperty); }
            set { SetValue(SegmentColorProperty, value); }
        }

        public static readonly DependencyProperty Color1Property =
            DependencyProperty.Register("Color1", typeof(Color), typeof(SolnoRiaWirelessStatus), new FrameworkPropertyMetadata(Colors.Green, FrameworkPropertyMetadataOptions.AffectsRender));

        public Color Color1
        {
            get { return (Color)GetValue(Color1Property); }
            set { SetValue(Color1Property, value); }
        }
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness",
            typeof(int), typeof(SolnoRiaWirelessStatus),
            new FrameworkPropertyMetadata(5, FrameworkPropertyMetadataOptions.AffectsRender));

        public int StrokeThickness
        {
            get { return (int)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        public static readonly DependencyProperty PercentageProperty =
            DependencyProperty.Register("Percentage", typeof(double), typeof(SolnoRiaWirelessStatus), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, OnPercentageChanged));

        public double Percentage
        {
            get { return (double)GetValue(PercentageProperty); }
            set { SetValue(PercentageProperty, value); }
        }

        /// <summary>
        /// Maps 0 to 100 percent onto 0 to 90 degrees of sweep, so 50 becomes 45. Setting Angle
        /// then redraws through OnPropertyChanged.
        /// </summary>
        private static void OnPercentageChanged(System.Windows.DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as SolnoRiaWirelessStatus).Angle = (sender as SolnoRiaWirelessStatus).Percentage * 90 / 100;
        }

        public static readonly DependencyProperty StatusProperty = DependencyProperty.Register("Status",
            typeof(double), typeof(SolnoRiaWirelessStatus), new PropertyMetadata(OnRatioLeftChanged));

        public double Status
        {
            get { return (double)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }

        /// <summary>
        /// Status is treated as a fraction: 0.5 sets Percentage to 50 and, through
        /// OnPercentageChanged, Angle to 45.
        /// </summary>
        private static void OnRatioLeftChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetCurrentValue(PercentageProperty, ((double)e.NewValue) * 100);
        }

        public static readonly DependencyProperty WirelessCapabilityProperty = DependencyProperty.Register("WirelessCapability",
            typeof(object), typeof(SolnoRiaWirelessStatus), new PropertyMetadata(OnWirelessCapabilityChanged));

        public object WirelessCapability
        {
            get { return (GetValue(WirelessCapabilityProperty)); }
            set { SetValue(WirelessCapabilityProperty, value); }
        }

        /// <summary>
        /// Shared by WirelessCapability and VotingSignage, so a change to either makes the control
        /// visible whatever the new value is.
        /// </summary>
        private static void OnWirelessCapabilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SolnoRiaWirelessStatus).Visibility = Visibility.Visible;
        }

        public static readonly DependencyProperty VotingSignageProperty = DependencyProperty.Register("VotingSignage",
           typeof(bool), typeof(SolnoRiaWirelessStatus),
           new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, OnWirelessCapabilityChanged));

        public bool VotingSignage
        {
            get { return (bool)GetValue(VotingSignageProperty); }
            set { SetValue(VotingSignageProperty, value); }
        }

        public static readonly DependencyProperty AngleProperty = DependencyProperty.Register("Angle",
           typeof(double), typeof(SolnoRiaWirelessStatus),
           new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, OnPropertyChanged));

        public double Angle
        {
            get { return (double)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); }
        }

        private static void OnPropertyChanged(System.Windows.DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as SolnoRiaWirelessStatus).RenderArc();
        }

        /// <summary>
        /// Holds the smaller of the control's actual width and height, cached by RenderArc. A value
        /// of -1 means it has not been measured yet.
        /// </summary>
        private double minSize = -1;

        public SolnoRiaWirelessStatus()
        {
            InitializeComponent();
            // Redraws on each resize. The first resize with a non-zero size is what sets Radius
            // when none was given.
            this.SizeChanged += SolnoRiaWirelessStatus_SizeChanged;

        }

        private void SolnoRiaWirelessStatus_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.RenderArc();
        }


        public void RenderArc()
        {
            // First pass: with no Radius given, half the smaller side becomes the radius, so a
            // 100x60 control gives 30. minSize stays set afterwards, so later calls skip this
            // branch even after resizing.
            if (this.Radius == -1 && minSize == -1)
            {
                minSize = Math.Min(thisControl.ActualHeight, thisControl.ActualWidth);
                // A zero size means layout has not happened yet. Resetting minSize lets the next
                // SizeChanged try again.
                if (minSize == 0)
                {
                    minSize = -1;
                    return;
                }
                var rad = minSize / 2;
                // Changing Radius fires OnPropertyChanged, which re-enters RenderArc and takes the
                // drawing branch below.
                SetCurrentValue(RadiusProperty, rad);

            }
            else
            {
                // The arc runs along the middle of the stroke, so its radius is inset by half the
                // thickness. StrokeThickness is an int, so this is integer division: Radius 30
                // with thickness 5 gives an inset of 2 and an arcRadius of 28.
                var arcRadius = Radius - StrokeThickness / 2;
                var startPoint = new Point(arcRadius, 0);
                // The end point is relative to the centre; adding arcRadius moves it into the path's
                // top-left-based frame.
                var endPoint = ComputeCartesianCoordinate(Angle, arcRadius);
                endPoint.X = endPoint.X + arcRadius;
                endPoint.Y = endPoint.Y + arcRadius;
                pathRoot.Width = arcRadius * 2 + StrokeThickness;
                pathRoot.Height = arcRadius * 2 + StrokeThickness;
                // Both points shift by the half-stroke inset so the stroke stays inside the path
                // box, which moves the start to (30, 2).
                startPoint.X = startPoint.X + StrokeThickness / 2;
                startPoint.Y = startPoint.Y + StrokeThickness / 2;
                endPoint.X = endPoint.X + StrokeThickness / 2;
                endPoint.Y = endPoint.Y + StrokeThickness / 2;
                this.pathFigure.StartPoint = startPoint;
                // At Angle 0 the end point lands on the start, both at (30, 2). An arc whose ends
                // coincide draws nothing, so the end is nudged 0.01 to the left.
                if (startPoint.X == Math.Round(endPoint.X) && startPoint.Y == Math.Round(endPoint.Y))
                {
                    endPoint.X = endPoint.X - 0.01;//StartPoint and EndPoint should be different
                }
                arcSegment.Point = endPoint;
                Size Size = new Size(arcRadius, arcRadius);
                arcSegment.Size = Size;
                // Sweeps beyond 180 degrees need the large-arc flag, or the shorter of the two
                // possible arcs would be drawn.
                var IsLargeArc = Angle > 180;
                arcSegment.IsLargeArc = IsLargeArc;

            }
        }

        /// <summary>
        /// Angles are measured clockwise from 12 o'clock about the centre, because 90 is subtracted
        /// and screen Y grows downward. Angle 90 with radius 28 gives (28, 0), the right-hand
        /// point.
        /// </summary>
        private Point ComputeCartesianCoordinate(double angle, double radius)
        {
            // convert to radians
            double angleRad = (Math.PI / 180.0) * (angle - 90);
            double x = radius * Math.Cos(angleRad);
            double y = radius * Math.Sin(angleRad);
            return new Point(x, y);
        }
    }
}
