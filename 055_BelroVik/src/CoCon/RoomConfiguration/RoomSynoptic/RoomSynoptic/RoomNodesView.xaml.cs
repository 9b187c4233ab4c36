/*
 * Code-behind for the room nodes view; the constructor only loads the layout defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using CoCon.RoomConfiguration.Properties;

namespace CoCon.RoomConfiguration.RoomSynoptic.RoomSynoptic
{
  public partial class RoomNodesView : UserControl
  {
    public RoomNodesView()
    {
      InitializeComponent();
    }
  }
}
