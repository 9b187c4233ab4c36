/*
 * Code-behind for a WPF user control whose layout is defined in XAML.
 */
using System.Windows.Controls;

namespace CoCon.AudioApplication.Configurations
{
public partial class AuxiliaryLevelsSettingView : UserControl
{
	public AuxiliaryLevelsSettingView()
	{
		this.InitializeComponent();
	}
}
}
