using System.Windows.Controls;

namespace CoCon.InterpreterApplication.Languages.Languages
{
    /// <summary>
    /// The languages screen's ribbon: adds the selected ISO languages to the room's and removes
    /// the selected ones, bound by name with their Can guards.
    /// </summary>
    public partial class RibbonView : UserControl
    {
        public RibbonView()
        {
            InitializeComponent();
        }
    }
}
