/*
 * Constructs the view by loading its XAML-declared content.
 */
using Telerik.Windows.Controls;

namespace CoCon.AudioApplication.Configurations.Configurations
{
    public partial class RibbonView
    {
        public RibbonView()
        {
            // Named XAML elements stay null until this runs.
            this.InitializeComponent();
        }
    }
}
