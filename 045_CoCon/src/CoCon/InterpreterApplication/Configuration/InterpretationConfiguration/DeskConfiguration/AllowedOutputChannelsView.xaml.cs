/*
 * Code-behind for the allowed output channels view; it only loads the view's markup through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace CoCon.InterpreterApplication.Configuration.InterpretationConfiguration.DeskConfiguration
{
    /// <summary>
    /// Interaction logic for AllowedOutputChannelsView.xaml
    /// </summary>
    public partial class AllowedOutputChannelsView : UserControl
    {
        public AllowedOutputChannelsView()
        {
            InitializeComponent();
        }
    }
}
