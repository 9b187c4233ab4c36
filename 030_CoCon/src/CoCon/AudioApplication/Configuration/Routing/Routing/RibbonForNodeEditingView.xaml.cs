/*
 * Code-behind for a WPF UserControl whose layout lives in the matching XAML. Its constructor only
 * calls InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace CoCon.AudioApplication.Configuration.Routing.Routing
{
    /// <summary>
    /// Interaktionslogik für RibbonForNodeEditingView.xaml
    /// </summary>
    public partial class RibbonForNodeEditingView : UserControl
    {
        #region Constructors

        public RibbonForNodeEditingView()
        {
            InitializeComponent();
        }

        #endregion Constructors
    }
}
