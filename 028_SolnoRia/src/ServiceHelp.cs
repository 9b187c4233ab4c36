using System.Linq;
using System.ServiceProcess;

namespace SolnoRia
{
    /// <summary>
    /// The Windows services of this machine.
    /// </summary>
    public static class ServiceHelp
    {
        public static bool IsServiceIsExisted(string serviceName)
        {
            return ServiceController.GetServices().Any(s => s.ServiceName == serviceName);
        }
    }
}
