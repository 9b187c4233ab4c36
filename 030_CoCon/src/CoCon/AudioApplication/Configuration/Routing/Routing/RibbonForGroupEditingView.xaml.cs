/*
 * Code-behind for a WPF UserControl whose layout lives in the matching XAML. Its constructor only
 * calls InitializeComponent to load that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace CoCon.AudioApplication.Configuration.Routing.Routing
{
    /// <summary>
    /// Interaktionslogik für RibbonForGroupEditingView.xaml
    /// </summary>
    public partial class RibbonForGroupEditingView : UserControl
    {
        #region Constructors

        public RibbonForGroupEditingView()
        {
            InitializeComponent();
        }

        #endregion Constructors
    }
}
