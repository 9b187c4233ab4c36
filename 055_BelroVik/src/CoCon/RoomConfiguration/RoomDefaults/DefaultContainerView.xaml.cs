/*
 * A user control whose constructor only loads its XAML-defined layout through InitializeComponent;
 * it holds no other logic.
 */
namespace CoCon.RoomConfiguration.RoomDefaults
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for DefaultContainerView.xaml
    /// </summary>
    public partial class DefaultContainerView : UserControl
    {
        public DefaultContainerView()
        {
            InitializeComponent();
        }
    }
}
