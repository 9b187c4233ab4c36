/*
 * Application shell titled "CoCon Audio Application", whose license check passes only when
 * LicenseService validates the Audio module.
 */
using CoCon.Client.Framework.Services.License;

namespace CoCon.AudioApplication.Shell
{
    public class ShellViewModel : CoCon.Client.Framework.Caliburn.Shell.ShellViewModel
    {        
        public ShellViewModel()
            : base("CoCon Audio Application")
        {
        }

        protected override bool ValidateLicense()
        {
            return LicenseService.ValidateLicense(LicenseModule.Audio);
        }
    }
}
