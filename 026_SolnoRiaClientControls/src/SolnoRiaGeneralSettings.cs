using System;
using System.Windows.Controls;

namespace SolnoRia.ClientControls
{
    /// <summary>The general settings of the tools' backstage: its button asks the tool to load the home screen's applications again.</summary>
    public class SolnoRiaGeneralSettings : UserControl
    {
        public SolnoRiaGeneralSettings()
        {
            var reload = new Button { Content = "Reload applications" };
            reload.Click += (s, e) => StartToLoadHomeScreenEvent?.Invoke();
            Content = reload;
        }

        public event Action StartToLoadHomeScreenEvent;
    }
}
