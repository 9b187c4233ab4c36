/*
 * Code-behind for a WPF user control; InitializeComponent loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace CoCon.InterpreterApplication.Configuration.Configuration
{
  public partial class RibbonView : UserControl
  {
    public RibbonView()
    {
      InitializeComponent();
    }
  }
}
