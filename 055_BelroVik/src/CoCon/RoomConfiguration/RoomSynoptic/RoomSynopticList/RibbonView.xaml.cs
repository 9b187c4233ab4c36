using System.Windows.Controls;

namespace CoCon.RoomConfiguration.RoomSynoptic.RoomSynopticList
{
    /// <summary>
    /// Interaction logic for RibbonView.xaml
    /// </summary>
    public partial class RibbonView : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the four ribbon buttons declared in the XAML.
        /// </summary>
        public RibbonView()
        {
            InitializeComponent();
        }
    }
}
