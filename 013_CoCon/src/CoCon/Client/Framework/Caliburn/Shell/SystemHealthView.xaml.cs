/*
 * Code-behind for the system health user control; it only loads its XAML.
 */
using System.Windows.Controls;

namespace CoCon.Client.Framework.Caliburn.Shell
{
    public partial class SystemHealthView : UserControl
    {
        public SystemHealthView()
        {
            InitializeComponent();
        }
    }
}
