// Stand-in for MahApps.Metro.IconPacks: the Material icon control with the kinds the code uses; it shows the kind's
// name, as the icon paths are not part of the stand-in.
using System.Windows.Controls;

namespace MahApps.Metro.IconPacks
{
    public enum PackIconMaterialKind { None, LanConnect, LanDisconnect }

    public class PackIconMaterial : ContentControl
    {
        public PackIconMaterialKind Kind
        {
            get { return (PackIconMaterialKind)(Tag ?? PackIconMaterialKind.None); }
            set { Tag = value; Content = value.ToString(); }
        }
    }
}
