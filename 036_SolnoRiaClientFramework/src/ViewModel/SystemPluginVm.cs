/*
 * Bindable settings for server plugins: the plugin list, the selected plugin, RFID use and seat
 * simulation. `SelectedPlugin` and `Plugins` raise `PropertyChanged` on every assignment, even of
 * the same value. The two flags raise it only when their value actually changes.
 */
using System.Collections.Generic;
using System.Windows.Threading;
using SolnoRia.ClientFramework.Service;
using Plugin = SolnoRia.ClientFramework.Service.Plugin;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    ///  Mapping for System server plug in property
    /// </summary>
    public class SystemPluginVm : ViewModelBase
    {
        public SystemPluginVm(Dispatcher uiDispatcher)
            : base(uiDispatcher)
        { }
        #region field

        /// <summary>
        /// RFID starts enabled; the simulation flag starts false and the plugin fields start null.
        /// </summary>
        private bool _IsRFID_Used = true;
        private Plugin _SelectedPlugin;
        private List<Plugin> _Plugin;
        private bool _IsSimulationPugin;

        #endregion field

        #region property

        /// <summary>
        /// Selected Plugin
        /// </summary>
        public Plugin SelectedPlugin
        {
            get { return _SelectedPlugin; }
            set
            {
                _SelectedPlugin = value;
                RaisePropertyChanged("SelectedPlugin");
            }
        }

        /// <summary>
        /// Available Plugin 
        /// </summary>
        public List<Plugin> Plugins
        {
            // A plain `List`, so adding or removing items raises no notification; only assigning a
            // new list does.
            get { return _Plugin; }
            set
            {
                _Plugin = value;
                RaisePropertyChanged("Plugins");
            }
        }



        /// <summary>
        /// Gets or sets if RFID should be used. 
        /// </summary>
        public bool IsRFID_Used
        {
            get { return _IsRFID_Used; }
            set
            {
                if (_IsRFID_Used == value) return;
                _IsRFID_Used = value;
                RaisePropertyChanged("IsRFID_Used");
            }
        }


        /// <summary>
        /// Gets or sets if seats are simulated
        /// </summary>
        public bool IsSimulationPugin
        {
            get { return _IsSimulationPugin; }
            set
            {
                // Unchanged values return early, so bindings are not notified twice.
                if (_IsSimulationPugin.Equals(value)) return;
                _IsSimulationPugin = value;
                RaisePropertyChanged("IsSimulationPugin");
            }

        }
        #endregion property
    }
}
