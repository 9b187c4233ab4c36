using System.Windows.Controls;
using Telerik.Windows.Data;

namespace CoCon.InterpreterApplication.Configuration.InterpretationConfiguration
{
  public partial class DeskConfigurationView : UserControl
  {
    /// <summary>
    /// The grid's name DeskConfigurations binds it by convention to the ViewModel collection.
    /// </summary>
    public DeskConfigurationView()
    {
      InitializeComponent();
    }
  }
}
