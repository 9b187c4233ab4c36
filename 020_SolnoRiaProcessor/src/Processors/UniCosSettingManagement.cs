/*
 * Holds the configured UniCos IP address as an observable property, reads and writes it through
 * the shared config-server settings, and can restart the running application. The constructor
 * loads the IP once into UniCosIpCache, which raises PropertyChanged when its value changes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using NLog;

namespace SolnoRia.Processor.Processors
{
    public class UniCosSettingManagement : INotifyPropertyChanged
    {

        private string uniCosIpCache;

        protected void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;


        public string UniCosIpCache
        {
            get { return uniCosIpCache; }
            set
            {
                // The equality check only short-circuits when the cached value is non-null, so
                // setting null twice still raises PropertyChanged.
                if (uniCosIpCache != null && uniCosIpCache.Equals(value))
                {
                    return;
                }

                uniCosIpCache = value;
                RaisePropertyChanged("UniCosIpCache");
            }
        }

        public DataDealer Dealer { get; private set; }

        protected SettingsHelper _settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);

        public UniCosSettingManagement(DataDealer dataDealer)
        {
            Dealer = dataDealer;
            UniCosIpCache = GetCuIpFromConfigration();

        }

        public string GetCuIpFromConfigration()
        {
            if("Plixus Engine".Contains("Simulation"))
                return "UniCos ip is not found";

            // A missing or empty setting gives back the text "UniCos ip is not found" rather than
            // null, so callers get a display string and not a failure signal.
            var uniCosIp = _settingsHelper.GetSetting("UniCos_IP");
            if (string.IsNullOrEmpty(uniCosIp))
            {
                return "UniCos ip is not found";
            }
            return uniCosIp;
        }

        /// <summary>
        /// Writes only the stored setting; UniCosIpCache keeps its old value, and true is returned
        /// unconditionally.
        /// </summary>
        public bool SetCuIpToConfigration(string cuIp)
        {
            _settingsHelper.ChangeSetting("UniCos_IP", cuIp);
            return true;
        }


        /// <summary>
        /// Launches the application's own executable with the argument "restart" and then kills the
        /// current process; an exception from either step is logged and gives false.
        /// </summary>
        public bool RestartCoconServer()
        {
            try
            {
                Process.Start(Application.ResourceAssembly.Location, "restart");
                Process.GetCurrentProcess().Kill();
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                return false;
            }
        }

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
    }
}
