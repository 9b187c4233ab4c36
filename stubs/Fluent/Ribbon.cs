// Stand-in for Fluent.Ribbon: the ribbon window, tabs and groups as plain WPF controls. A tab or a group
// lays its children out in a row; the ribbon is a tab control.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("urn:fluent-ribbon", "Fluent")]

namespace Fluent
{
    public class RibbonWindow : System.Windows.Window
    {
    }

    public class Ribbon : TabControl
    {
        public Ribbon()
        {
            SelectionChanged += (s, e) => { if (e.OriginalSource == this) SelectedTabChanged?.Invoke(this, e); };
        }

        public int SelectedTabIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public event SelectionChangedEventHandler SelectedTabChanged;

        /// <summary>The ribbon's texts follow Localization.Culture.</summary>
        public static RibbonLocalization Localization { get; } = new RibbonLocalization();
    }

    public class RibbonLocalization
    {
        public System.Globalization.CultureInfo Culture { get; set; }
    }

    [ContentProperty("Groups")]
    public class RibbonTabItem : TabItem
    {
        private readonly StackPanel _panel = new StackPanel { Orientation = Orientation.Horizontal };

        public RibbonTabItem()
        {
            Content = _panel;
        }

        public UIElementCollection Groups
        {
            get { return _panel.Children; }
        }
    }

    [ContentProperty("Items")]
    public class RibbonGroupBox : GroupBox
    {
        private readonly StackPanel _panel = new StackPanel { Orientation = Orientation.Horizontal };

        public RibbonGroupBox()
        {
            Content = _panel;
        }

        /// <summary>The group's launcher button, shown while IsLauncherVisible, raises LauncherClick.</summary>
        public bool IsLauncherVisible
        {
            get { return _launcher != null; }
            set
            {
                if (!value || _launcher != null) return;
                _launcher = new Button { Content = "..." };
                _launcher.Click += (s, e) => LauncherClick?.Invoke(this, e);
                _panel.Children.Add(_launcher);
            }
        }

        private Button _launcher;

        public event System.Windows.RoutedEventHandler LauncherClick;

        public UIElementCollection Items
        {
            get { return _panel.Children; }
        }
    }
}

namespace Fluent
{
    using System.Windows;

    /// <summary>The backstage of a ribbon: tabs over the window while IsOpen; IsLocked keeps it open.</summary>
    public class Backstage : TabControl
    {
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(Backstage),
            new PropertyMetadata(false, (d, e) =>
            {
                var backstage = (Backstage)d;
                backstage.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
                backstage.IsOpenChanged?.Invoke(backstage, e);
            }, (d, value) => ((Backstage)d).IsLocked ? true : value));

        public Backstage()
        {
            Visibility = Visibility.Collapsed;
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        public bool IsLocked { get; set; }

        public event DependencyPropertyChangedEventHandler IsOpenChanged;
    }

    public class BackstageTabItem : TabItem
    {
    }

    /// <summary>The title over the ribbon tabs that belong to one context.</summary>
    public class RibbonContextualTabGroup : ContentControl
    {
        public object Header
        {
            get { return Content; }
            set { Content = value; }
        }
    }
}
