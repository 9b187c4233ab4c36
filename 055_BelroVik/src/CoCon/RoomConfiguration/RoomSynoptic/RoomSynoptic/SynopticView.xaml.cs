using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Telerik.Windows.Controls;
using CoCon.Client.Framework.Services.Discussion;
using Caliburn.Micro;
using System.Windows.Controls.Primitives;
using CoCon.RoomConfiguration.Properties;
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomInitialization;
using Autofac;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomSynoptic;

namespace CoCon.RoomConfiguration.RoomSynoptic.RoomSynoptic
{
  public partial class SynopticView : UserControl
  {
    /// <summary>
    /// Code-behind for the synoptic canvas view, holding the scrollable, zoomable viewbox with the
    /// synoptic (its resize thumb, background and node items); the constructor only loads the XAML.
    /// </summary>
    public SynopticView()
    {
      InitializeComponent();
    }
  }
}
