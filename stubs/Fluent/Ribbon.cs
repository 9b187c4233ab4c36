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

        public UIElementCollection Items
        {
            get { return _panel.Children; }
        }
    }
}
