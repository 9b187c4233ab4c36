/*
 * Checks a named license before each Web API action and stops the action with an error response
 * when the check fails. Setting actionContext.Response keeps the action from running. Exceptions
 * other than EndpointNotFoundException propagate to the pipeline.
 */
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Controllers;
using System.Web.Http.ExceptionHandling;
using System.Web.Http.Filters;
using System.Web.Http.ModelBinding;
using Autofac.Integration.WebApi;
using SolnoRia.ClientFramework.Service;

namespace CoCon.Framework.Licensing
{
    public class LicenseValidationFilter : IAutofacActionFilter
    {
        private readonly string _licenseName;

        private readonly ICoCoSService _coCoSService;

        public LicenseValidationFilter(string licenseName, ICoCoSService coCoSService)
        {
            _licenseName = licenseName;
            _coCoSService = coCoSService;
        }

        public Task OnActionExecutedAsync(HttpActionExecutedContext actionExecutedContext, CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        public Task OnActionExecutingAsync(HttpActionContext actionContext, CancellationToken cancellationToken)
        {
            try
            {
                // A false result returns status 405 with the reason phrase "Invalid license!".
                if (!_coCoSService.CommonLicenseModelState(_licenseName))
                {
                    actionContext.Response = new HttpResponseMessage(HttpStatusCode.MethodNotAllowed)
                    {
                        ReasonPhrase = ("Invalid license!"),
                    };
                }

            }
            catch (EndpointNotFoundException)
            {
                // If the license service endpoint can't be reached, the request gets status 406
                // instead of the license error.
                actionContext.Response = new HttpResponseMessage(HttpStatusCode.NotAcceptable);
            }

            return Task.CompletedTask;
        }
    }
}
