// Stand-in for the Extended WPF Toolkit's BusyIndicator: its content, with the busy content (shown with
// BusyContentTemplate) laid over it while IsBusy.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Microsoft.Windows.Controls
{
    public class BusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register("IsBusy", typeof(bool), typeof(BusyIndicator));
        public static readonly DependencyProperty BusyContentProperty = DependencyProperty.Register("BusyContent", typeof(object), typeof(BusyIndicator),
            new PropertyMetadata("Please wait..."));
        public static readonly DependencyProperty BusyContentTemplateProperty = DependencyProperty.Register("BusyContentTemplate", typeof(DataTemplate), typeof(BusyIndicator));

        public BusyIndicator()
        {
            var root = new FrameworkElementFactory(typeof(Grid));
            root.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            var overlay = new FrameworkElementFactory(typeof(Border));
            overlay.SetValue(Border.BackgroundProperty, new SolidColorBrush(Color.FromArgb(0xC0, 0xFF, 0xFF, 0xFF)));
            // The overlay shows as soon as IsBusy turns true, and it holds only BusyContent. The
            // toolkit's BusyIndicator instead waits for its DisplayAfter delay and shows an
            // indeterminate progress bar with the busy content.
            overlay.SetBinding(VisibilityProperty, new Binding(nameof(IsBusy)) { RelativeSource = RelativeSource.TemplatedParent, Converter = new BooleanToVisibilityConverter() });
            var busy = new FrameworkElementFactory(typeof(ContentPresenter));
            busy.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            busy.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            busy.SetBinding(ContentPresenter.ContentProperty, new Binding(nameof(BusyContent)) { RelativeSource = RelativeSource.TemplatedParent });
            busy.SetBinding(ContentPresenter.ContentTemplateProperty, new Binding(nameof(BusyContentTemplate)) { RelativeSource = RelativeSource.TemplatedParent });
            overlay.AppendChild(busy);
            root.AppendChild(overlay);
            Template = new ControlTemplate(typeof(BusyIndicator)) { VisualTree = root };
        }

        public bool IsBusy { get => (bool)GetValue(IsBusyProperty); set => SetValue(IsBusyProperty, value); }

        public object BusyContent { get => GetValue(BusyContentProperty); set => SetValue(BusyContentProperty, value); }

        public DataTemplate BusyContentTemplate { get => (DataTemplate)GetValue(BusyContentTemplateProperty); set => SetValue(BusyContentTemplateProperty, value); }
    }
}
