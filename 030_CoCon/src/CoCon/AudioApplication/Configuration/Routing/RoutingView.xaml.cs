/*
 * Code-behind for the routing view; the constructor only loads the XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace CoCon.AudioApplication.Configuration.Routing
{
    /// <summary>
    /// Interaction logic for RoutingView.xaml
    /// </summary>
    public partial class RoutingView : UserControl
    {        
        public RoutingView()
        {            
            InitializeComponent();
        }     
    }
}
