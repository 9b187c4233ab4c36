using Autofac;
using CoCon.Framework;

namespace CoCon.License
{
    /// <summary>
    /// license module
    /// </summary>
    public class LicensingModule : ModuleBase
    {
        /// <summary>
        /// register types in license module
        /// </summary>
        /// <param name="builder"></param>
        protected override void Load(ContainerBuilder builder)
        {
            // Resolved per dependency by default, so each consumer gets its own LicenseService
            // instance.
            builder.RegisterType<LicenseService>().As<ILicenseService>();
            // Registered as its own type so the container can build the controller and supply its
            // ICoCoSService.
            builder.RegisterType<LicenseController>();
        }
    }
}
