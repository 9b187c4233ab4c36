// Stand-in for Fluent.Ribbon: its input controls as the plain WPF ones with a Header. Buttons and radio
// buttons show their header as their content.
namespace Fluent
{
    public enum RibbonControlSize
    {
        Small,
        Middle,
        Large
    }

    public class Button : System.Windows.Controls.Button
    {
        public object Header
        {
            get { return Content; }
            set { Content = value; }
        }

        public RibbonControlSize Size { get; set; }
    }

    public class RadioButton : System.Windows.Controls.RadioButton
    {
        public object Header
        {
            get { return Content; }
            set { Content = value; }
        }
    }

    public class TextBox : System.Windows.Controls.TextBox
    {
        public object Header { get; set; }
    }

    public class ComboBox : System.Windows.Controls.ComboBox
    {
        public object Header { get; set; }
    }

    public class ToggleButton : System.Windows.Controls.Primitives.ToggleButton
    {
        public object Header
        {
            get { return Content; }
            set { Content = value; }
        }
    }

    /// <summary>A number between Minimum and Maximum, changed by Increment; ValueChanged reports each change.</summary>
    public class Spinner : System.Windows.Controls.Primitives.RangeBase
    {
        public object Header { get; set; }

        /// <summary>The format of the shown value.</summary>
        public string Format { get; set; }

        public double Increment
        {
            get { return SmallChange; }
            set { SmallChange = value; }
        }
    }
}

namespace Fluent
{
    public class MenuItem : System.Windows.Controls.MenuItem
    {
    }

    /// <summary>A button whose items drop down under it: a menu item showing its submenu.</summary>
    public class DropDownButton : System.Windows.Controls.MenuItem
    {
        public bool IsDropDownOpen
        {
            get { return IsSubmenuOpen; }
            set { IsSubmenuOpen = value; }
        }

        public event System.EventHandler DropDownOpened;

        protected override void OnSubmenuOpened(System.Windows.RoutedEventArgs e)
        {
            base.OnSubmenuOpened(e);
            DropDownOpened?.Invoke(this, e);
        }

        public RibbonControlSize Size { get; set; }
    }

    /// <summary>A button (Click) with a drop-down of further items.</summary>
    public class SplitButton : DropDownButton
    {
    }
}
