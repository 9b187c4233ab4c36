/*
 * Code-behind for the unassigned nodes view; its constructor loads the XAML content.
 */
using System.Windows.Controls;

namespace CoCon.RoomConfiguration.EditBooth.BoothConfiguration
{
    /// <summary>
    ///     Interaction logic for UnassignedLinguaNodesView.xaml
    /// </summary>
    public partial class UnassignedLinguaNodesView : UserControl
    {
        public UnassignedLinguaNodesView()
        {
            InitializeComponent();
        }
    }
}
