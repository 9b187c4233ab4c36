/*
 * Code-behind for the conference mode view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace CoCon.Client.Framework.Controls {
    public partial class ConferenceModeView : UserControl{
        public ConferenceModeView() {
            InitializeComponent();
        }
    }
}
