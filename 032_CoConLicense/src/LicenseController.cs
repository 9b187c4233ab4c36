/*
 * Serves the license endpoint by fetching license data from the injected service, dropping
 * disabled modules, and mapping the rest with their key/value parameters into the API's own
 * LicenseInfo model. A missing license and an unreachable service endpoint both produce 204 No
 * Content, and any other exception produces 500 with no body.
 */
using SolnoRia.ClientFramework.Service;
using CoCon.License.Models;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Web.Http;
using Microsoft.Web.Http;
using Swashbuckle.Swagger.Annotations;
using LicenseInfo = CoCon.License.Models.LicenseInfo;

namespace CoCon.License
{
    /// <summary>
    /// API controller for license info
    /// </summary>
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/license")]
    public class LicenseController : ApiController
    {
        private readonly ICoCoSService _coCoSService;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="coCoSService"></param>
        public LicenseController(ICoCoSService coCoSService)
        {
            _coCoSService = coCoSService;
        }

        /// <summary>
        /// Return all licensed modules with parameters
        /// </summary>
        [HttpGet]
        [Route("modules")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(LicenseInfo), Description = "Details of license")]
        [SwaggerResponse(HttpStatusCode.NoContent, Description = "License is not found or invalid")]
        public async Task<IHttpActionResult> GetLicensedModules()
        {
            try
            {
                // The fully qualified type is needed because the LicenseInfo alias above points at
                // the API model, and both types share that name.
                SolnoRia.ClientFramework.Service.LicenseInfo licenseInfo = await _coCoSService.GetLicenseAsync();
                // A null license is reported as 204 rather than as 200 with an empty model.
                if (licenseInfo == null)
                {
                    return ResponseMessage(new HttpResponseMessage(HttpStatusCode.NoContent));
                }
                // Example: modules A (enabled, parameter pair "Channels"/"4") and B (disabled)
                // produce a response listing only A, with one parameter whose Name is "Channels"
                // and Value is "4".
                return Ok(new LicenseInfo
                {
                    ExpDate = licenseInfo.ExpDate,
                    Modules = licenseInfo.Modules
                                            .Where(x => x.enabled)
                                            .Select(x => new Module
                                            {
                                                Name = x.name,
                                                Parameters = x.parameters.Select(param => new ModuleParameter
                                                {
                                                    Name = param.Key,
                                                    Value = param.Value
                                                }).ToList()
                                            }).ToList()
                });
            }
            catch (EndpointNotFoundException)
            {
                // This catch must come before the general one; a service that cannot be reached is
                // answered like an absent license.
                return ResponseMessage(new HttpResponseMessage(HttpStatusCode.NoContent));
            }
            catch (Exception)
            {
                // Other failures end here, including a null Modules or parameters collection,
                // which makes the LINQ calls throw during mapping.
                return ResponseMessage(new HttpResponseMessage(HttpStatusCode.InternalServerError));
            }
        }
    }
}
