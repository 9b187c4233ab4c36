/*
 * Serves delegate records under api/v{version}/delegates. Each action converts the incoming V1
 * model to the domain model with Translate, calls a service, and converts the result back. Listing
 * and unregistering call the CoCoS service directly. Details, registration, import and changes go
 * through DelegateManagementService. The patch action applies the patch to the stored record and
 * then reuses the put action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using CoCon.Delegates.V1.Models;
using CoCon.Framework.Extensions;
using Microsoft.AspNetCore.JsonPatch;
using Microsoft.Web.Http;
using Swashbuckle.Swagger.Annotations;

namespace CoCon.Delegates.V1.Controllers
{
    [ApiVersion("1.0")]
    [RoutePrefix("api/v{version:apiVersion}/delegates")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    public class DelegatesController : ApiController
    {
        private readonly DelegateManagementService _service;
        private readonly SolnoRia.ClientFramework.Service.ICoCoSService _coCoSService;

        public DelegatesController(DelegateManagementService service, SolnoRia.ClientFramework.Service.ICoCoSService coCoSService)
        {
            _service = service;
            _coCoSService = coCoSService;
        }

        [HttpGet]
        [Route("")]
        public List<DelegateInfo> GetRegisteredDelegates()
        {
            // Loads the whole CoCoS delegate list and turns each entry into a domain DelegateInfo
            // with the service's static helper before translating it. No filter is applied, so
            // every delegate CoCoS returns is listed.
            return _coCoSService.GetAllDelegates().ToList().Select(d => DelegateManagementService.CreateDelegateInfo(d).Translate<DelegateInfo>()).ToList();
        }

        [HttpGet]
        [Route("{id}")]
        public DelegateDetails GetDelegateDetails(string id)
        {
            return _service.GetDelegateDetails(id).Translate<DelegateDetails>();
        }

        /// <summary>
        /// Register a single delegate
        /// </summary>
        [HttpPost]
        [Route("")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DelegateDetails), Description = "Details of registered delegate")]
        public IHttpActionResult RegisterDelegate([FromBody]DelegateData data, bool allowDuplicates = false)
        {
            // allowDuplicates is a simple type, so Web API binds it from the query string, and it
            // defaults to false.
            return Ok(_service.RegisterDelegate(data.Translate<CoCon.Delegates.Models.DelegateData>(), allowDuplicates).Translate<DelegateDetails>());
        }

        /// <summary>
        /// Import a list of delegates
        /// </summary>
        [HttpPost]
        [Route("import")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(List<DelegateInfo>), Description = "List of delegates that were imported or were already registered")]
        public IHttpActionResult ImportDelegates(List<DelegateData> data)
        {
            // Builds each V1 DelegateInfo by hand and maps Groups element by element, so every
            // returned delegate needs a non-null Groups. The Select is deferred and runs when the
            // response is serialized.
            return Ok(_service.ImportDelegates(data.Select(d => d.Translate<CoCon.Delegates.Models.DelegateData>()).ToList()).Select(d => new DelegateInfo()
            {
                Id = d.Id,
                Firstname = d.FirstName,
                Middlename = d.MiddleName,
                Lastname = d.LastName,
                Title = d.Title,
                Groups = d.Groups.Select(g => g.Translate<GroupInfo>()).ToList()
            }));
        }

        [HttpPut]
        [Route("{id}")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DelegateDetails), Description = "Details of modified delegate")]
        public IHttpActionResult ChangeDelegateDetails(string id, [FromBody]DelegateData data, bool allowDuplicates = false)
        {
            return Ok(_service.ChangeDelegateDetails(id, data.Translate<CoCon.Delegates.Models.DelegateData>(), allowDuplicates).Translate<DelegateDetails>());
        }

        [HttpPatch]
        [Route("{id}")]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DelegateDetails), Description = "Details of modified delegate")]
        public IHttpActionResult PatchDelegateDetails(string id, JsonPatchDocument<DelegateData> patchData, bool allowDuplicates = false)
        {
            // Starts from the stored values, so any field the patch does not touch keeps its
            // current value.
            var delegateData = _service.GetDelegateDetails(id).Translate<DelegateData>();

            patchData.ApplyTo(delegateData);

            // Sends the patched record through the PUT path, so the same duplicate rule and
            // response shape apply.
            return ChangeDelegateDetails(id, delegateData, allowDuplicates);
        }

        [HttpDelete]
        [Route("{id}")]
        public void UnregisterDelegate(string id)
        {
            // int.Parse throws on a non-numeric or out-of-range id. A false result from CoCoS
            // becomes an ApplicationException, not a status code.
            if (!_coCoSService.RemoveDelegates(new System.Collections.ObjectModel.ObservableCollection<int>(new int[] { int.Parse(id) })))
                throw new ApplicationException("Failed to unregister delegate");
        }
    }
}
