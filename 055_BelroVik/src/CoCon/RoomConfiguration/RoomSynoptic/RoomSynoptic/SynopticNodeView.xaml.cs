/*
 * Code-behind for a synoptic node view; its constructor only loads the XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CoCon.RoomConfiguration.RoomSynoptic.RoomSynoptic
{
  public partial class SynopticNodeView : UserControl
  {
    public SynopticNodeView()
    {
      InitializeComponent();
    }
  }
}
