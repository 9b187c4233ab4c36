/*
 * Code-behind for the configuration view; the constructor only loads the XAML-defined layout
 * through InitializeComponent.
 */
using CoCon.Client.Framework.Caliburn;
using System.Windows.Controls;

namespace CoCon.AudioApplication.Configuration
{
    public partial class ConfigurationView : UserControl
    {     
        public ConfigurationView()
        {            
            InitializeComponent();
        }
    }
}
