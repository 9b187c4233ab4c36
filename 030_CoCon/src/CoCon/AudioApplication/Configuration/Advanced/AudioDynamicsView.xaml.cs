/*
 * Code-behind for a WPF user control whose layout is defined in XAML.
 */
using System.Windows.Controls;

namespace CoCon.AudioApplication.Configuration.Advanced
{
public partial class AudioDynamicsView : UserControl
{
	public AudioDynamicsView()
	{
		this.InitializeComponent();
	}
}
}
