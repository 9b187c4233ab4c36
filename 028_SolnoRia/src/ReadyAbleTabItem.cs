using System.Windows;
using System.Windows.Controls;

namespace SolnoRia
{
    /// <summary>
    /// Tab item that carries a bindable IsReady flag, so styles and triggers can react to it; the
    /// class itself never reads the flag.
    /// </summary>
    public class ReadyAbleTabItem : TabItem
    {
        // Using a DependencyProperty as the backing store for IsReady.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsReadyProperty = DependencyProperty.Register("IsReady", typeof(bool), typeof(ReadyAbleTabItem));

        public bool IsReady
        {
            get
            {
                return (bool)GetValue(IsReadyProperty);
            }
            set
            {
                SetValue(IsReadyProperty, value);
            }
        }
    }

}
