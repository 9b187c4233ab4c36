/*
 * Answers whether one module is licensed by translating the LicenseModule enum value into the name
 * the remote service expects and asking that service for the module's state. No exception escapes
 * ValidateLicense. An unreachable endpoint is logged as a warning, and any other exception is
 * logged as an error; both yield false.
 */
using SolnoRia.ClientFramework.Service;
using Common.Logging;
using System;
using System.Net.Http;
using System.ServiceModel;
using System.Threading.Tasks;

namespace CoCon.License
{
    /// <summary>
    /// License service implementation
    /// </summary>
    public class LicenseService : ILicenseService
    {
        private readonly ICoCoSService _coCosService;
        private readonly ILog _log;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="coCoSService"></param>
        /// <param name="log"></param>
        public LicenseService(ICoCoSService coCoSService, ILog log)
        {
            _coCosService = coCoSService;
            _log = log;
        }

        /// <summary>
        /// Checks if a module is licensed
        /// </summary>
        /// <param name="moduleName"></param>
        public async Task<bool> ValidateLicense(LicenseModule moduleName)
        {
            try
            {
                // The enum is translated before the call; for example, LicenseModule.Audio is sent
                // as "AudioApplication", and the service's answer is returned unchanged.
                return await _coCosService.CommonLicenseModelStateAsync(ToCoCosModuleName(moduleName));
            }
            catch (EndpointNotFoundException)
            {
                // An endpoint that cannot be reached counts as not licensed, so callers cannot
                // tell it apart from a real denial.
                _log.Warn("Room server is not available, validate license failed...");
                return false;
            }
            catch (Exception ex)
            {
                // The full exception is logged, and false is returned, so errors of any kind also
                // read as unlicensed.
                _log.Error(ex);
                return false;
            }
        }


        /// <summary>
        /// Convert co-con LicenseModule to ICoCoS modulename
        /// </summary>
        /// <param name="moduleName"></param>
        /// <returns></returns>
        private string ToCoCosModuleName(LicenseModule moduleName)
        {
            // Some names differ from their enum members (Video becomes "VideoApplication"), and
            // others only gain a space (AdvancedTimer becomes "Advanced Timer"). A new
            // LicenseModule member needs its own case here.
            switch (moduleName)
            {
                case LicenseModule.AdvandedLogging:
                    return "Advanded Logging";
                case LicenseModule.AdvancedRecording:
                    return "Advanced Recording";
                case LicenseModule.AdvancedTimer:
                    return "Advanced Timer";
                case LicenseModule.Audio:
                    return "AudioApplication";
                case LicenseModule.Authentication:
                    return "Authentication";
                case LicenseModule.Discussion:
                    return "Discussion";
                case LicenseModule.Documents:
                    return "Documents";
                case LicenseModule.Intercom:
                    return "Intercom";
                case LicenseModule.Interpretation:
                    return "Interpretation";
                case LicenseModule.Nameplate:
                    return "Nameplate";
                case LicenseModule.Video:
                    return "VideoApplication";
                case LicenseModule.Voting:
                    return "Voting";
                case LicenseModule.VirtualInterpretation:
                    return "Virtual Interpretation";
                // A value without a case, such as an integer cast to LicenseModule outside the
                // defined members, yields an empty name that is still passed to the service.
                default:
                    return string.Empty;
            }
        }
    }
}
