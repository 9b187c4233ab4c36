/*
 * Gives the interpreter application's shell its title and answers the base shell's license check
 * by asking the license service about the Interpretation module.
 */
using CoCon.Client.Framework.Services.License;

namespace CoCon.InterpreterApplication.Shell
{
    public class ShellViewModel : CoCon.Client.Framework.Caliburn.Shell.ShellViewModel
    {
        public ShellViewModel()
            : base("CoCon Interpreter Application")
        {
        }

        protected override bool ValidateLicense()
        {
            return LicenseService.ValidateLicense(LicenseModule.Interpretation);
        }
    }
}
