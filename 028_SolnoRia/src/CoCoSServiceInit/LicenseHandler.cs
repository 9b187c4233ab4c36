/*
 * Start-up step that lets the chain continue only when a license is found. If the
 * SystemRouterPluginName setting contains one particular plugin name, it parses the configured
 * central unit IP, using a fixed fallback when the setting is null. It then blocks, retrying every
 * 100 ms, until the server obtains a remote license, raises the server's license notification and
 * continues. With any other plugin name it checks the local attendee license instead. Every
 * failure path raises ShowWizardWithInvalidLicenseEvent and stops the chain there.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using NLog;

namespace SolnoRia.CoCoSServiceInit
{
    public class LicenseHandler : Handler
    {
        private readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Raised through OnShowWizardWithInvalidLicense when no valid license is found; the
        /// subscribers decide what to show.
        /// </summary>
        public delegate void ShowWizardWithInvalidLicense();

        public event ShowWizardWithInvalidLicense ShowWizardWithInvalidLicenseEvent;
        private readonly SettingsHelper _settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);

        public void OnShowWizardWithInvalidLicense()
        {
            // When there are no subscribers, nothing happens.
            ShowWizardWithInvalidLicenseEvent?.Invoke();
        }

        public override void HandleRequest(CoCoSServer server)
        {

            if (_settingsHelper.GetSetting("SystemRouterPluginName").Contains("Plixus"))
            {
                IPAddress ipAddress = null;
                // The ?? covers only a null setting. An empty or malformed value fails TryParse
                // and leads to the invalid-license event.
                string ipStr = _settingsHelper.GetSetting("UniCos_IP") ?? "192.168.0.100";
                if (IPAddress.TryParse(ipStr, out ipAddress))
                {
                    // There is no attempt limit: the loop runs until TryGetRemoteLicense returns
                    // true.
                    while (!server.AlreadyGetRemoteLicense)
                    {
                        try
                        {
                            server.AlreadyGetRemoteLicense =
                                server.TryGetRemoteLicense(ipStr, ipAddress, SolnoRia.Processor.LicenseMode.CentralUnit);
                            // Waits 100 ms after each completed attempt before the flag is checked
                            // again.
                            Thread.Sleep(100);
                        }
                        catch (Exception ex)
                        {
                            // When an attempt throws, the exception is logged and the loop tries
                            // again, with the flag still false.
                            logger.Error(ex, ex.Message);
                        }
                    }
                    // Reached only after the remote license has been obtained.
                    server.OnOnGetRemoteLicense();
                    Successor.HandleRequest(server);
                }
                else
                {
                    OnShowWizardWithInvalidLicense();
                }
            }
            else if(SolnoRia.Processor.License.GetInstance(SolnoRia.Processor.LicenseMode.AttendeeLicense).IsValid())
            {
                Successor.HandleRequest(server);    
            }
            else
            {
                // Neither path produced a license, so Successor is not called and the chain stops
                // here.
                OnShowWizardWithInvalidLicense();
            }

        }
    }
}
