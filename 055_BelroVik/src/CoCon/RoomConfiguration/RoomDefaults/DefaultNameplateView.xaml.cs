/*
 * A user control whose constructor only loads its XAML-defined layout through InitializeComponent,
 * with no further code-behind logic.
 */
namespace CoCon.RoomConfiguration.RoomDefaults
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaktionslogik für DefaultNameplateView.xaml
    /// </summary>
    public partial class DefaultNameplateView : UserControl
    {
        public DefaultNameplateView()
        {
            InitializeComponent();
        }
    }
}
