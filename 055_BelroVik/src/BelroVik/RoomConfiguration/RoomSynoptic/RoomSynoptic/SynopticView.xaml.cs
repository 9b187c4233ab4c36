using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Telerik.Windows.Controls;
using BelroVik.Client.Framework.Services.Discussion;
using Caliburn.Micro;
using System.Windows.Controls.Primitives;
using BelroVik.RoomConfiguration.RoomConfiguration.RoomEditor;
using BelroVik.RoomConfiguration.Properties;
using BelroVik.Client.Framework.Caliburn.Shell;
using BelroVik.Client.Framework.EAL;
using BelroVik.Client.Framework.Services.RoomConfiguration.RoomInitialization;
using Autofac;
using BelroVik.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using BelroVik.Client.Framework.Services.ConfigApi;
using BelroVik.Client.Framework.Services.RoomConfiguration.RoomSynoptic;

namespace BelroVik.RoomConfiguration.RoomSynoptic.RoomSynoptic
{
  public partial class SynopticView : UserControl
  {
    /// <summary>
    /// Code-behind for the synoptic canvas view, holding the scrollable viewbox with the background
    /// thumb, the node items and the zoom box; the constructor only loads the XAML.
    /// </summary>
    public SynopticView()
    {
      InitializeComponent();
    }
  }
}
