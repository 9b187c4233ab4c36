using CoCon.InterpreterApplication.Shell;

namespace CoCon.InterpreterApplication
{
    /// <summary>
    /// The framework bootstrapper with the interpreter application's shell as the root view model.
    /// </summary>
    public class AppBootstrapper : CoCon.Client.Framework.Caliburn.AppBootstrapper<ShellViewModel>
    {
    }
}
