using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SolnoRia.ClientControls
{
    /// <summary>
    /// The synoptic's zoom bar: minus, a slider, plus and fit. It scales the content of the scroll
    /// viewer next to it in the same panel (or of Target when set) with a layout transform, and
    /// raises SliderScaleChanged with every new scale. A scale of 0 or less means "fit".
    /// </summary>
    public class ZoomBox : ContentControl
    {
        public const double MinScale = 0.1;
        public const double MaxScale = 5.0;
        private const double Step = 1.1;

        private readonly Slider _slider;
        private readonly ScaleTransform _scale = new ScaleTransform(1, 1);
        private FrameworkElement _scaledContent;

        public ZoomBox()
        {
            HorizontalAlignment = HorizontalAlignment.Right;
            VerticalAlignment = VerticalAlignment.Bottom;
            _slider = new Slider { Minimum = MinScale, Maximum = MaxScale, Value = 1, Width = 150, VerticalAlignment = VerticalAlignment.Center };
            _slider.ValueChanged += (s, e) => ApplyScale(e.NewValue);
            var minus = new Button { Content = "-", MinWidth = 24 };
            minus.Click += (s, e) => DecrementZoom();
            var plus = new Button { Content = "+", MinWidth = 24 };
            plus.Click += (s, e) => IncrementZoom();
            var fit = new Button { Content = "Fit", MinWidth = 32 };
            fit.Click += (s, e) => ZoomToFit();
            var bar = new StackPanel { Orientation = Orientation.Horizontal };
            bar.Children.Add(minus);
            bar.Children.Add(_slider);
            bar.Children.Add(plus);
            bar.Children.Add(fit);
            Content = bar;
        }

        /// <summary>The scroll viewer whose content is zoomed; found among the siblings when not set.</summary>
        public ScrollViewer Target { get; set; }

        public event Action<double> SliderScaleChanged;

        public double Scale => _scale.ScaleX;

        public void IncrementZoom() => SetScale(Scale * Step);

        public void DecrementZoom() => SetScale(Scale / Step);

        /// <summary>Zooms in and scrolls so the content point under the mouse stays at the viewer point.</summary>
        public void IncrementZoom(Point contentPoint, Point viewerPoint) => ZoomAround(Scale * Step, contentPoint, viewerPoint);

        public void DecrementZoom(Point contentPoint, Point viewerPoint) => ZoomAround(Scale / Step, contentPoint, viewerPoint);

        /// <summary>The largest scale at which the whole content fits in the viewer.</summary>
        public void ZoomToFit()
        {
            var viewer = FindTarget();
            var content = viewer?.Content as FrameworkElement;
            if (content == null || content.ActualWidth <= 0 || content.ActualHeight <= 0)
                return;
            SetScale(Math.Min(viewer.ViewportWidth / content.ActualWidth, viewer.ViewportHeight / content.ActualHeight));
        }

        /// <summary>The given scale, or fit when it is 0 or less (no stored zoom).</summary>
        public void ZoomToFit(double scale)
        {
            if (scale > 0) SetScale(scale);
            else ZoomToFit();
        }

        /// <summary>The meeting manager's stored zoom; as ZoomToFit(scale).</summary>
        public void ZoomToFitForMeetingManager(double scale) => ZoomToFit(scale);

        private void ZoomAround(double scale, Point contentPoint, Point viewerPoint)
        {
            SetScale(scale);
            var viewer = FindTarget();
            if (viewer == null) return;
            viewer.UpdateLayout();
            viewer.ScrollToHorizontalOffset(contentPoint.X * Scale - viewerPoint.X);
            viewer.ScrollToVerticalOffset(contentPoint.Y * Scale - viewerPoint.Y);
        }

        private void SetScale(double scale) => _slider.Value = Math.Max(MinScale, Math.Min(MaxScale, scale));

        private void ApplyScale(double scale)
        {
            var content = FindTarget()?.Content as FrameworkElement;
            if (content != null && !ReferenceEquals(content, _scaledContent))
            {
                content.LayoutTransform = _scale;
                _scaledContent = content;
            }
            _scale.ScaleX = _scale.ScaleY = scale;
            SliderScaleChanged?.Invoke(scale);
        }

        private ScrollViewer FindTarget() =>
            Target ?? (Parent as Panel)?.Children.OfType<ScrollViewer>().FirstOrDefault();
    }
}
