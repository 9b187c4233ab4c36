/*
 * Code-behind for the booths view: the constructor loads its XAML-defined elements and bindings
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace CoCon.RoomConfiguration.EditBooth.BoothConfiguration
{
    /// <summary>
    ///     Interaction logic for BoothsView.xaml
    /// </summary>
    public partial class BoothsView : UserControl
    {
        public BoothsView()
        {
            InitializeComponent();
        }

        private void DesksInBooth_OnDrop(object sender, Telerik.Windows.DragDrop.DragEventArgs e)
        {
        }

        private void RadListBox_AccessKeyPressed(object sender, System.Windows.Input.AccessKeyPressedEventArgs e)
        {
        }
    }
}
