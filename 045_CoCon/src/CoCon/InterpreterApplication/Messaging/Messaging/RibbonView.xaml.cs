using System.Windows.Controls;

namespace CoCon.InterpreterApplication.Messaging.Messaging
{
    /// <summary>
    /// Interaction logic for RibbonView.xaml
    /// </summary>
    public partial class RibbonView : UserControl
    {
        /// <summary>
        /// Ribbon controls bind by name to MessagingViewModel members through Caliburn conventions.
        /// </summary>
        public RibbonView()
        {
            InitializeComponent();
        }
    }
}
