/*
 * Renders one round node as concentric drawings sized by Size. An outer ring holds three vote arcs
 * across its top quarter and one arc per group colour across its bottom quarter. Inside it come a
 * thin outer ellipse, a thick closure ring carrying a timer arc whose end moves clockwise from
 * twelve o'clock with TimerPercentage, a thin inner ellipse and a centred unit image. Each
 * property callback either toggles the opacity of a named drawing group or recomputes geometry. A
 * positive Size runs InitDrawing then DrawGroups, and the notifying properties expose derived pen
 * widths, bounds and the arc flag to bindings.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using SolnoRia.ClientFramework;
using NodeEditType = SolnoRia.ClientFramework.Service.NodeEditType;

namespace SolnoRia.ClientControls
{
    /// <summary>
    ///     Interaction logic for SynopticNodeControl.xaml
    /// </summary>
    public partial class SynopticNodeControl : INotifyPropertyChanged, IComponentConnector
    {
        /// <summary>
        /// Ring widths and gaps in device-independent units; each radius is Size / 2 minus the
        /// widths outside it minus half its own pen, so for Size 100 the centre-line radii are 48
        /// for vote and group arcs, 44.5 for the outer ellipse, 39 for the closure ring and timer,
        /// and 33.5 for the inner ellipse.
        /// </summary>
        private const double VoteIndicatorThickness = 4;
        private const double VoteIndicatorSpace = 1;
        private const double EllipseThickness = 1;
        private const double CircleThickness = 10;
        /// <summary>
        /// Fixed box for the unit image; ImageHeight also sets the inner ellipse radius, and 16
        /// equals the 4 + 1 + 1 + 10 the closure ring reserves, so the inner ellipse lies against
        /// the closure ring's inner edge.
        /// </summary>
        private const double ImageWidth = 10;
        private const double ImageHeight = 16;

        /// <summary>
        /// Backing stores that are written only through the setters below, so every real change
        /// raises PropertyChanged.
        /// </summary>
        private double _penThickness_1;
        private double _penThickness_4;
        private double _penThickness_10;
        private Rect _iconSize;
        private bool _IsLargerArc;

        /// <summary>
        /// Fraction of a full turn covered by the timer arc; each change reruns SetTimer against
        /// the current Size.
        /// </summary>
        public static readonly DependencyProperty TimerPercentageProperty
            = DependencyProperty.Register("TimerPercentage", typeof (double), typeof (SynopticNodeControl),
                new PropertyMetadata((double) 0, OnTimerPercentageChanged));

        public static readonly DependencyProperty IsTimerShownProperty
            = DependencyProperty.Register("IsTimerShown", typeof (bool), typeof (SynopticNodeControl),
                new PropertyMetadata(true, OnIsTimerShownChanged));

        /// <summary>
        /// Controls only the closure group's opacity, which InitDrawing also reapplies.
        /// </summary>
        public static readonly DependencyProperty IsTimeoverShownProperty
            = DependencyProperty.Register("IsTimeoverShown", typeof (bool), typeof (SynopticNodeControl),
                new PropertyMetadata(false, OnIsTimeoverShownChanged));

        /// <summary>
        /// Callbacks run only on change, so while HasUnit keeps its default false the main group
        /// keeps whatever opacity the markup gives it.
        /// </summary>
        public static readonly DependencyProperty HasUnitProperty
            = DependencyProperty.Register("HasUnit", typeof (bool), typeof (SynopticNodeControl),
                new PropertyMetadata(false, OnHasUnitChanged));

        public static readonly DependencyProperty IsVotingIndicatorShownProperty
            = DependencyProperty.Register("IsVotingIndicatorShown", typeof (bool), typeof (SynopticNodeControl),
                new PropertyMetadata(false, OnIsVotingIndicatorShownChanged));

        public static readonly DependencyProperty NodeImageProperty
            = DependencyProperty.Register("NodeImage", typeof (ImageSource), typeof (SynopticNodeControl),
                new PropertyMetadata(null, OnNodeImageChanged));

        public static readonly DependencyProperty NodeImageVisibilityProperty
            = DependencyProperty.Register("NodeImageVisibility", typeof (Visibility), typeof (SynopticNodeControl),
                new PropertyMetadata(Visibility.Visible, OnNodeImageVisibilityChanged));

        public static readonly DependencyProperty NodeColorProperty
            = DependencyProperty.Register("NodeColor", typeof (Color), typeof (SynopticNodeControl),
                new PropertyMetadata(Colors.LightGray, OnNodeColorChanged));

        public static readonly DependencyProperty IsGroupIndicatorShownProperty
            = DependencyProperty.Register("IsGroupIndicatorShown", typeof (bool), typeof (SynopticNodeControl),
                new PropertyMetadata(true, OnIsGroupIndicatorShown));

        /// <summary>
        /// Each string is one group colour in the format GenerateBrushFromString reads; only
        /// assigning a new collection redraws, because nothing listens to CollectionChanged.
        /// </summary>
        public static readonly DependencyProperty GroupColorsProperty
            = DependencyProperty.Register("GroupColors", typeof (ObservableCollection<string>), typeof (SynopticNodeControl),
                new PropertyMetadata(new ObservableCollection<string>(), OnGroupBrushesChanged));

        public static readonly DependencyProperty EditModeProperty
            = DependencyProperty.Register("EditMode", typeof (NodeEditType), typeof (SynopticNodeControl),
                new PropertyMetadata(default(NodeEditType)));

        /// <summary>
        /// Edge length of the square node; every radius derives from Size / 2, and values of 0 or
        /// less leave the drawing untouched.
        /// </summary>
        public static readonly DependencyProperty SizeProperty
            = DependencyProperty.Register("Size", typeof (double), typeof (SynopticNodeControl),
                new PropertyMetadata((double) 0, OnSizeChanged));


        public SynopticNodeControl()
        {
            InitializeComponent();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region dependency properties

        /// <summary>
        /// InitDrawing sets all three pen widths from the constants, and each setter raises
        /// PropertyChanged only when the value really changes.
        /// </summary>
        public double PenThickness_1
        {
            get { return _penThickness_1; }
            protected set
            {
                if (_penThickness_1 != value)
                {
                    _penThickness_1 = value;
                    RaisePropertyChanged("PenThickness_1");
                }
            }
        }

        public double PenThickness_4
        {
            get { return _penThickness_4; }
            protected set
            {
                if (_penThickness_4 != value)
                {
                    _penThickness_4 = value;
                    RaisePropertyChanged("PenThickness_4");
                }
            }
        }

        public double PenThickness_10
        {
            get { return _penThickness_10; }
            protected set
            {
                if (_penThickness_10 != value)
                {
                    _penThickness_10 = value;
                    RaisePropertyChanged("PenThickness_10");
                }
            }
        }


        /// <summary>
        /// Bounds of the whole node, (0, 0, Size, Size), refreshed by InitDrawing.
        /// </summary>
        public Rect IconSize
        {
            get { return _iconSize; }
            protected set
            {
                if (_iconSize != value)
                {
                    _iconSize = value;
                    RaisePropertyChanged("IconSize");
                }
            }
        }

        /// <summary>
        /// SetTimer sets this true once TimerPercentage reaches 0.5, because an arc covering half a
        /// turn or more needs the large-arc choice between the same two end points.
        /// </summary>
        public bool IsLargerArc
        {
            get { return _IsLargerArc; }
            set
            {
                if (_IsLargerArc != value)
                {
                    _IsLargerArc = value;
                    RaisePropertyChanged("IsLargerArc");
                }
            }
        }

        public double TimerPercentage
        {
            get { return (double) GetValue(TimerPercentageProperty); }
            set { SetValue(TimerPercentageProperty, value); }
        }

        private static void OnTimerPercentageChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var me = sender as SynopticNodeControl;
            if (me != null)
            {
                me.SetTimer();
            }
        }

        public bool IsTimerShown
        {
            get { return (bool) GetValue(IsTimerShownProperty); }
            set { SetValue(IsTimerShownProperty, value); }
        }

        private static void OnIsTimerShownChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var me = sender as SynopticNodeControl;
            if (me != null)
            {
                me.timerDrawing.Opacity = me.IsTimerShown ? 1 : 0;
            }
        }

        public bool IsTimeoverShown
        {
            get { return (bool) GetValue(IsTimeoverShownProperty); }
            set { SetValue(IsTimeoverShownProperty, value); }
        }


        private static void OnIsTimeoverShownChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var me = sender as SynopticNodeControl;
            if (me != null)
            {
                me.SetTimerGroup(me.IsTimeoverShown);
            }
        }

        public bool HasUnit
        {
            get { return (bool) GetValue(HasUnitProperty); }
            set { SetValue(HasUnitProperty, value); }
        }

        private static void OnHasUnitChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var me = sender as SynopticNodeControl;
            if (me != null)
            {
                // Hiding the unit also hides the voting indicator, but showing it again does not
                // restore that group; that waits for IsVotingIndicatorShown to change or for
                // InitDrawing.
                if (me.HasUnit)
                {
                    me.mainGroup.Opacity = 1;
                }
                else
                {
                    me.mainGroup.Opacity = 0;
                    me.SetVotingIndicatorGroup(false);
                }
            }
        }

        public bool IsVotingIndicatorShown
        {
            get { return (bool) GetValue(IsVotingIndicatorShownProperty); }
            set { SetValue(IsVotingIndicatorShownProperty, value); }
        }

        private static void OnIsVotingIndicatorShownChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var me = sender as SynopticNodeControl;
            if (me != null)
            {
                me.SetVotingIndicatorGroup(me.IsVotingIndicatorShown);
            }
        }

        public ImageSource NodeImage
        {
            get { return (ImageSource) GetValue(NodeImageProperty); }
            set { SetValue(NodeImageProperty, value); }
        }

        private static void OnNodeImageChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var me = sender as SynopticNodeControl;
            if (me != null)
            {
                me.UpdateNodeImage();
            }
        }

        /// <summary>
        /// Centres a rect of the image's own size: Size 100 and a 20×30 image give (40, 35, 20,
        /// 30), and no image gives a zero rect at the centre. It is skipped while Size is 0, and
        /// InitDrawing later resets the rect to the fixed 10×16 box.
        /// </summary>
        private void UpdateNodeImage()
        {
            if (Size != 0)
            {
                var image = NodeImage;
                var halfSize = Size / 2;
                Rect rect;
                if (image != null)
                    rect = new Rect(halfSize - image.Width / 2, halfSize - image.Height / 2, image.Width, image.Height);
                else
                    rect = new Rect(halfSize, halfSize, 0, 0);
                // The unit drawing, its rectangle geometry and the image drawing share one rect so
                // they stay aligned.
                unitDrawing.Rect = rect;
                unitRectGeo.Rect = rect;
                imageDrawing.Rect = rect;
            }
        }


        public Visibility NodeImageVisibility
        {
            get { return (Visibility) GetValue(NodeImageVisibilityProperty); }
            set { SetValue(NodeImageVisibilityProperty, value); }
        }

        private static void OnNodeImageVisibilityChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var me = sender as SynopticNodeControl;
            if (me != null)
            {
                // Hidden and Collapsed both only make the unit group transparent; it stays in the
                // drawing.
                if ((me.NodeImageVisibility == Visibility.Hidden) || (me.NodeImageVisibility == Visibility.Collapsed))
                    me.unitDrawingGroup.Opacity = 0;
                else
                    me.unitDrawingGroup.Opacity = 1;
            }
        }

        public Color NodeColor
        {
            get { return (Color) GetValue(NodeColorProperty); }
            set { SetValue(NodeColorProperty, value); }
        }

        private static void OnNodeColorChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
        }

        public bool IsGroupIndicatorShown
        {
            get { return (bool) GetValue(IsGroupIndicatorShownProperty); }
            set { SetValue(IsGroupIndicatorShownProperty, value); }
        }

        private static void OnIsGroupIndicatorShown(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var me = sender as SynopticNodeControl;
            if (me != null)
                me.groupIndicatorDrawing.Opacity = me.IsGroupIndicatorShown ? 1 : 0;
        }

        public ObservableCollection<string> GroupColors
        {
            get { return (ObservableCollection<string>) GetValue(GroupColorsProperty); }
            set { SetValue(GroupColorsProperty, value); }
        }

        private static void OnGroupBrushesChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var me = sender as SynopticNodeControl;
            if (me != null)
            {
                me.DrawGroups();
            }
        }

        public NodeEditType EditMode
        {
            get { return (NodeEditType) GetValue(EditModeProperty); }
            set { SetValue(EditModeProperty, value); }
        }

        public double Size
        {
            get { return (double) GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        private static void OnSizeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var me = sender as SynopticNodeControl;
            // Zero or negative sizes are ignored, so the geometry keeps its last layout.
            if (!(me == null) && (me.Size > 0))
            {
                me.InitDrawing();

                me.DrawGroups();
            }
        }

        /// <summary>
        /// Lays out all fixed geometry from Size, then reapplies the voting and closure flags. It
        /// puts the timer arc's end back on its start and the unit rect back to the fixed box.
        /// TimerPercentage and NodeImage values set earlier therefore show only after their next
        /// change.
        /// </summary>
        public void InitDrawing()
        {
            root.Width = Size;
            root.Height = Size;

            PenThickness_1 = EllipseThickness;
            PenThickness_4 = VoteIndicatorThickness;
            PenThickness_10 = CircleThickness;

            double realMidPoint = Size / 2;
            var center = new Point(realMidPoint, realMidPoint);
            IconSize = new Rect(0, 0, Size, Size);

            // Inside the vote ring and its 1-unit gap, minus half the ellipse pen, so the stroke's
            // outer edge meets the gap: 50 − 4 − 1 − 0.5 = 44.5 for Size 100.
            var outsideEllipseRadius = realMidPoint - PenThickness_4 - VoteIndicatorSpace - PenThickness_1 / 2.0;
            outsideEllipse.Center = center;
            outsideEllipse.RadiusX = outsideEllipseRadius;
            outsideEllipse.RadiusY = outsideEllipseRadius;

            // Half the vote pen in from the border, so a 4-unit stroke ends exactly at the node's
            // edge: 48 for Size 100.
            var votingRadius = realMidPoint - PenThickness_4 / 2.0;
            var votingSize = new Size(votingRadius, votingRadius);
            // Angles run clockwise from twelve o'clock, and x uses +sin while y uses −cos because
            // screen y grows downward. −45°, −15°, 15° and 45° split the top quarter into three
            // 30° arcs; −45° with radius 48 about 50 gives about (16.1, 16.1).
            var firstAngle = -Math.PI / 4;
            var secondAngle = -Math.PI / 12;
            var thirdAngle = Math.PI / 12;
            var fourthAngle = Math.PI / 4;
            var firstPoint = new Point(realMidPoint + votingRadius * Math.Sin(firstAngle),
                realMidPoint - votingRadius * Math.Cos(firstAngle));
            var secondPoint = new Point(realMidPoint + votingRadius * Math.Sin(secondAngle),
                realMidPoint - votingRadius * Math.Cos(secondAngle));
            var thirdPoint = new Point(realMidPoint + votingRadius * Math.Sin(thirdAngle),
                realMidPoint - votingRadius * Math.Cos(thirdAngle));
            var fourthPoint = new Point(realMidPoint + votingRadius * Math.Sin(fourthAngle),
                realMidPoint - votingRadius * Math.Cos(fourthAngle));

            // The three figures chain, each starting where the previous arc ends, so the vote arcs
            // meet without gaps.
            voteFigureLeft.StartPoint = firstPoint;
            voteSegmentLeft.Size = votingSize;
            voteSegmentLeft.Point = secondPoint;
            voteFigureMiddle.StartPoint = secondPoint;
            voteSegmentMiddle.Size = votingSize;
            voteSegmentMiddle.Point = thirdPoint;
            voteFigureRight.StartPoint = thirdPoint;
            voteSegmentRight.Size = votingSize;
            voteSegmentRight.Point = fourthPoint;

            var insideEllipseRadius = realMidPoint - ImageHeight - PenThickness_1/2.0;
            insideEllipse.Center = center;
            insideEllipse.RadiusX = insideEllipseRadius;
            insideEllipse.RadiusY = insideEllipseRadius;

            // Inside the vote ring, gap and outer ellipse (4 + 1 + 1), then half the 10-unit
            // closure pen: 39 for Size 100. SetTimer repeats this formula, so both must change
            // together.
            var timeoverRadius = realMidPoint - (VoteIndicatorThickness + VoteIndicatorSpace + EllipseThickness) - CircleThickness / 2.0;
            closureEllipse.Center = center;
            closureEllipse.RadiusX = timeoverRadius;
            closureEllipse.RadiusY = timeoverRadius;

            // updated timer
            timerPath.StartPoint = new Point(realMidPoint, realMidPoint - timeoverRadius);
            // Start and end both sit at twelve o'clock here; SetTimer later moves only the end
            // point.
            timerSegment.Size = new Size(timeoverRadius, timeoverRadius);
            timerSegment.Point = new Point(realMidPoint, realMidPoint - timeoverRadius);
            IsLargerArc = true;

            // Centres the fixed box, offset by half of 10 (5) and half of 16 (8).
            var rect = new Rect(realMidPoint - 5, realMidPoint - 8, ImageWidth, ImageHeight);
            unitDrawing.Rect = rect;
            unitRectGeo.Rect = rect;
            imageDrawing.Rect = rect;

            // Reapplies the current flags so a relayout leaves both groups matching their
            // properties.
            SetVotingIndicatorGroup(IsVotingIndicatorShown);
            SetTimerGroup(IsTimeoverShown);
        }

        private void SetVotingIndicatorGroup(bool isVisible)
        {
            votingIndicatorGroup.Opacity = isVisible ? 1 : 0;
        }

        private void SetTimerGroup(bool isVisible)
        {
            closureGroup.Opacity = isVisible ? 1 : 0;
        }

        /// <summary>
        /// Moves the timer arc's end to TimerPercentage of a clockwise turn from twelve o'clock.
        /// With Size 100 (radius 39), 0.25 gives (89, 50), 0.5 gives (50, 89) with the large-arc
        /// flag set, and 1.0 lands back on the start. It expects Size to be set already.
        /// </summary>
        private void SetTimer()
        {
            var realMidPoint = Size / 2;
            var timeoverRadius = realMidPoint - (VoteIndicatorThickness + VoteIndicatorSpace + EllipseThickness) - CircleThickness / 2.0;
            var isLargeArc = TimerPercentage >= 0.5;
            var x = realMidPoint + timeoverRadius * Math.Sin(2 * Math.PI * TimerPercentage);
            var y = realMidPoint - timeoverRadius * Math.Cos(2 * Math.PI * TimerPercentage);
            timerSegment.Point = new Point(x, y);
            IsLargerArc = isLargeArc;
        }

        /// <summary>
        /// Rebuilds the group arcs from scratch across the bottom quarter, from 45° at lower left
        /// to −45° at lower right, split evenly: three colours get 45→15, 15→−15 and −15→−45.
        /// Clearing first means Size 0 or an empty or null collection leaves no arcs.
        /// </summary>
        public void DrawGroups()
        {
            groupIndicatorDrawing.Children.Clear();
            if((Size != 0) && (GroupColors != null) && (GroupColors.Count > 0))
            {
                double start = 45;
                var angle = 90.0 / GroupColors.Count;
                foreach (var groupColor in GroupColors)
                {
                    AppendGroupCircle(GenerateBrushFromString(groupColor), start, start - angle);
                    start -= angle;
                }
            }
        }

        /// <summary>
        /// Reads hex pairs at positions 3, 5 and 7 as red, green and blue and forces full opacity,
        /// so "#FF336699" yields 0x33, 0x66, 0x99 and its first pair is skipped. Shorter strings
        /// become transparent, non-hex digits make Convert.ToByte throw out of DrawGroups, and a
        /// null string throws on Length.
        /// </summary>
        private Brush GenerateBrushFromString(string color)
        {
            if(color.Length < 9)
                return Brushes.Transparent;
            return new SolidColorBrush(new Color { 
                            A = 255,
                            R = Convert.ToByte(color.Substring(3, 2), 16),
                            G = Convert.ToByte(color.Substring(5, 2), 16),
                            B = Convert.ToByte(color.Substring(7, 2), 16),
            });
        }

        /// <summary>
        /// Angles are in degrees from six o'clock with x = mid − r·sin and y = mid + r·cos, so
        /// positive angles lie to the left. The radius is half the pen in from the border, matching
        /// the vote arcs. The ArcSegment keeps its default small-arc, counterclockwise settings,
        /// which for spans of at most 90° run through the bottom.
        /// </summary>
        private void AppendGroupCircle(Brush group, double startAngle, double endAngle)
        {
            var colorPen = new Pen(group, VoteIndicatorThickness);
            var pathGeo = new PathGeometry { Figures = new PathFigureCollection() };
            var pathFig = new PathFigure();
            var startPoint = new Point();
            var realMidPoint = Size/2;
            var px = realMidPoint - (realMidPoint - colorPen.Thickness/2)*Math.Sin(startAngle*Math.PI/180);
            var py = realMidPoint + (realMidPoint - colorPen.Thickness/2)*Math.Cos(startAngle*Math.PI/180);
            startPoint.X = px;
            startPoint.Y = py;
            pathFig.StartPoint = startPoint;
            pathFig.Segments = new PathSegmentCollection();
            var arcSegEndpoint = new ArcSegment();
            var endPoint = new Point();
            px = realMidPoint - (realMidPoint - colorPen.Thickness/2)*Math.Sin(endAngle*Math.PI/180);
            py = realMidPoint + (realMidPoint - colorPen.Thickness/2)*Math.Cos(endAngle*Math.PI/180);
            endPoint.X = px;
            endPoint.Y = py;
            arcSegEndpoint.Point = endPoint;
            var arcRadius = realMidPoint - colorPen.Thickness/2;
            arcSegEndpoint.Size = new Size(arcRadius, arcRadius);
            pathFig.Segments.Add(arcSegEndpoint);
            pathGeo.Figures.Add(pathFig);
            var groupDrawing = new GeometryDrawing(null, colorPen, pathGeo);
            groupIndicatorDrawing.Children.Add(groupDrawing);
        }

        #endregion
    }
}
