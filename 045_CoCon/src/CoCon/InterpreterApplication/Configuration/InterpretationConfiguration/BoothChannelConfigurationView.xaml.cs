/*
 * Code-behind for a WPF user control; the constructor loads its layout from XAML.
 */
using System.Windows.Controls;

namespace CoCon.InterpreterApplication.Configuration.InterpretationConfiguration
{
  public partial class BoothChannelConfigurationView : UserControl
  {
    public BoothChannelConfigurationView()
    {
      InitializeComponent();
    }
  }
}
