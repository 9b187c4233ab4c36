/*
 * A user control whose constructor only loads its XAML-defined layout through InitializeComponent.
 */
using System.Windows.Controls;

namespace CoCon.RoomConfiguration.RoomDefaults
{
    /// <summary>
    /// Interaction logic for RoleManagementView.xaml
    /// </summary>
    public partial class RoleManagementView : UserControl
    {
        public RoleManagementView()
        {
            InitializeComponent();
        }
    }
}
