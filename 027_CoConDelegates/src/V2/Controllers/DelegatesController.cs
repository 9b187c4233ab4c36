using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using CoCon.Framework.Extensions;
using BelroVik.Nameplates;
using BelroVik.Nameplates.Models;
using Common.Logging;
using Configuration;
using SolnoRia.ClientFramework.Service;
using LiteDB;
using Microsoft.AspNetCore.JsonPatch;
using Microsoft.Web.Http;
using Swashbuckle.Swagger.Annotations;
using CoCon.Delegates.V2.Models;
using IConfigurationProvider = Configuration.IConfigurationProvider;

namespace CoCon.Delegates.V2.Controllers
{
    /// <summary>
    /// Controller that provides API for delegates management.
    /// </summary>
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/delegates")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    public class DelegatesController : ApiController
    {
        private readonly DelegateManagementService _service;
        private readonly ICoCoSService _coCoSService;
        private readonly IConfigurationProvider _configurationProvider;
        private readonly NameplateBitmapGenerator _bitmapGenerator;
        private readonly NameplatesController _nameplatesController;
        private readonly ILog _log;
        private readonly ILiteStorage<string> _storage;

        /// <summary>Creates an new instance of the <see cref="DelegatesController"/> class.</summary>
        /// <param name="service">Delegates management service.</param>
        /// <param name="coCoSService">CoCoS service client.</param>
        /// <param name="configurationProvider">Configuration provider.</param>
        /// <param name="nameplatesController">An instance of <see cref="NameplatesController"/></param>
        /// <param name="storage">LiteDB file storage.</param>
        /// <param name="log">Common.Logging logger instance.</param>
        /// <param name="bitmapGenerator">An instance of <see cref="NameplateBitmapGenerator"/></param>
        public DelegatesController(DelegateManagementService service, ICoCoSService coCoSService, IConfigurationProvider configurationProvider, 
            NameplatesController nameplatesController, ILiteStorage<string> storage, ILog log, NameplateBitmapGenerator bitmapGenerator)
        {
            _service = service;
            _coCoSService = coCoSService;
            _configurationProvider = configurationProvider;
            _bitmapGenerator = bitmapGenerator;
            _nameplatesController = nameplatesController;
            _storage = storage;
            _log = log;
        }

        /// <summary>
        /// Get registered delegates
        /// </summary>
        /// <remarks>
        /// Returns a list of delegates.
        /// </remarks>
        [Route("")]
        [HttpGet]
        public List<DelegateInfo> GetRegisteredDelegates()
        {
            return _coCoSService.GetAllDelegates().ToList().Select(d => DelegateManagementService.CreateDelegateInfo(d).Translate<DelegateInfo>()).ToList();
        }

        /// <summary>
        /// Returns all delegate details.
        /// </summary>
        /// <remarks>
        /// Returns details of the delegate.
        /// </remarks>
        [Route("{id}")]
        [HttpGet]
        public DelegateDetails GetDelegateDetails(string id)
        {
            return _service.GetDelegateDetails(id).Translate<DelegateDetails>();
        }

        /// <summary>
        /// Register delegate.
        /// </summary>
        /// <remarks>
        /// Registers a new delegate.
        /// </remarks>
        [Route("")]
        [HttpPost]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DelegateDetails), Description = "Details of registered delegate")]
        public IHttpActionResult RegisterDelegate([FromBody] DelegateData data, bool allowDuplicates = false)
        {
            return Ok(_service.RegisterDelegate(data.Translate<CoCon.Delegates.Models.DelegateData>(), allowDuplicates).Translate<DelegateDetails>());
        }

        /// <summary>
        /// Import delegates.
        /// </summary>
        /// <remarks>
        /// Imports a set of delegates.
        /// </remarks>
        [Route("import")]
        [HttpPost]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(List<DelegateInfo>), Description = "List of delegates that were imported or were already registered")]
        public IHttpActionResult ImportDelegates(List<DelegateData> data)
        {
            return Ok(_service.ImportDelegates(data.Select(d => d.Translate<CoCon.Delegates.Models.DelegateData>()).ToList())
                .Select(d => new DelegateInfo
                {
                    Id = d.Id,
                    FirstName = d.FirstName,
                    MiddleName = d.MiddleName,
                    LastName = d.LastName,  
                    Title =  d.Title,
                    Groups = d.Groups.Select(g => g.Translate<GroupInfo>()).ToList()
                }));
        }

        /// <summary>
        /// Change delegate details.
        /// </summary>
        /// <remarks>
        /// Change details of delegate and returns details of modified delegate.
        /// </remarks>
        [Route("{id}")]
        [HttpPut]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DelegateDetails), Description = "Details of modified delegate")]
        public IHttpActionResult ChangeDelegateDetails(string id, [FromBody] DelegateData data, bool allowDuplicates = false)
        {
            return Ok(_service.ChangeDelegateDetails(id, data.Translate<CoCon.Delegates.Models.DelegateData>(), allowDuplicates).Translate<DelegateDetails>());
        }
        
        /// <summary>
        /// Partially change delegate details.
        /// </summary>
        /// <remarks>
        /// Partially updates information about the delegate.
        /// </remarks>
        [Route("{id}")]
        [HttpPatch]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DelegateDetails), Description = "Details of modified delegate")]
        public IHttpActionResult PatchDelegateDetails(string id, JsonPatchDocument<DelegateData> patchData, bool allowDuplicates = false)
        {
            // The patch is applied to the delegate's current stored data rather than an empty
            // object, so fields the patch does not touch keep their values when the whole record
            // is written back.
            var delegateDetails = _service.GetDelegateDetails(id).Translate<DelegateData>();
            patchData.ApplyTo(delegateDetails);
            // Saving goes through the PUT path, so a patched record meets the same duplicate check
            // and validation as a full update.
            return ChangeDelegateDetails(id, delegateDetails, allowDuplicates);
        }

        /// <summary>
        /// Unregister delegate.
        /// </summary>
        /// <remarks>
        /// Delete delegate specified in the URL.
        /// </remarks>
        [Route("{id}")]
        [HttpDelete]
        public void UnregisterDelegate(string id)
        {
            // The id must parse as an integer; a non-numeric id throws from Int32.Parse before the
            // service is called.
            if (!_coCoSService.RemoveDelegates(new System.Collections.ObjectModel.ObservableCollection<int>(new[] { Int32.Parse(id) })))
                throw new ApplicationException("Failed to unregister delegate");
        }

        /// <summary>
        /// Change nameplate layout for delegate
        /// </summary>
        /// <remarks>
        /// Set Nameplate Layout and its content for delegate.
        /// </remarks>
        [Route("{id}/nameplate/{nameplateLayoutId}")]
        [HttpPut]
        public void UpdateDelegateNameplateLayout(string id, string nameplateLayoutId)
        {
            // Any state other than Ok is turned into an exception, and the service's state
            // and message are carried into its text.
            var updateUserNameplateLayout = _coCoSService.UpdateUserNameplateLayout(Int32.Parse(id), nameplateLayoutId);
            if(updateUserNameplateLayout.State != SolnoRia.ProcessorState.Ok)
                throw new ApplicationException($"Failed to update nameplate layout for delegate ({updateUserNameplateLayout.State}): {updateUserNameplateLayout.Message}");
        }
        
        /// <summary>
        /// Reset nameplate layout for delegate.
        /// </summary>
        /// <remarks>
        /// Disable Nameplate Layout for a delegate.
        /// </remarks>
        [Route("{id}/nameplate")]
        [HttpDelete]
        public void ResetDelegateLayout(string id)
        {
            // An empty layout id clears the delegate's layout. The result is not checked, so a
            // failed reset still returns normally.
            _coCoSService.UpdateUserNameplateLayout(Int32.Parse(id), String.Empty);
        }

        /// <summary>
        /// Checks if the delegate's nameplate fits the layout boundaries.
        /// </summary>
        /// <remarks>
        /// Checks if the delegate's nameplate fits the layout boundaries. Returns the delegate ID, whether the layout was
        /// specified and whether the delegate's nameplate front and back sides will fit.
        /// </remarks>
        [Route("{id}/nameplateissue")]
        [HttpGet]
        public NameplateIssue GetDelegateNameplateIssue(string id)
        {
            var delegateDetail = _service.GetDelegateDetails(id).Translate<DelegateDetails>();
            return CreateNameplateIssue(delegateDetail);
        }
        
        /// <summary>
        /// Checks for all delegates if their nameplates will fit into the layout bounderies.
        /// </summary>
        /// <remarks>
        /// Returns all delegates that have size overflows in their nameplates.
        /// </remarks>
        [Route("nameplateissues")]
        [HttpGet]
        public List<NameplateIssue> GetDelegatesNameplateIssues()
        {
            // Each delegate is listed here and then loaded again in full, because only the details
            // carry the layout id that the fit check needs.
            var delegates = _coCoSService.GetAllDelegates()
                .ToList().Select(d => DelegateManagementService.CreateDelegateInfo(d).Translate<DelegateInfo>()).ToList();
            
            var delegateDetails = new List<NameplateIssue>();
            foreach (var delegateInfo in delegates)
            {
                // A failure for one delegate is logged and skipped, so one bad record does not
                // hide the issues of every other delegate.
                try
                {
                    var delegateDetail = _service.GetDelegateDetails(delegateInfo.Id).Translate<DelegateDetails>();
                    var nameplateIssue = CreateNameplateIssue(delegateDetail);
                    
                    // Only delegates with an overflow on at least one side are reported; delegates
                    // whose cards fit are left out.
                    if (!nameplateIssue.IsFrontSideContentFit || !nameplateIssue.IsBackSideContentFit)
                        delegateDetails.Add(nameplateIssue);
                }
                catch (Exception e)
                {
                    _log.Error(e);
                }
            }
            
            return delegateDetails;
        }

        private NameplateIssue CreateNameplateIssue(DelegateDetails delegateDetail)
        {
            // Both sides start as fitting, so a delegate with no layout, or with a layout id that
            // finds nothing, is reported as fitting.
            var nameplateIssue = new NameplateIssue
            {
                IsFrontSideContentFit = true,
                IsBackSideContentFit = true,
                DelegateId = delegateDetail.Id
            };
            
            if (!String.IsNullOrEmpty(delegateDetail.DefaultNameplateLayout))
            {
                var nameplateLayout = _nameplatesController.GetNameplateLayoutDetails(delegateDetail.DefaultNameplateLayout);
                if (nameplateLayout != null)
                {
                    var request = CreateNameplateBitmapGenerationRequest(delegateDetail);
                    
                    // A layout with no front side counts as a fitting front. Item2 of the
                    // generator result is used as the fit flag.
                    nameplateIssue.IsFrontSideContentFit = nameplateLayout.FrontSide == null ||
                        _bitmapGenerator.Generate(nameplateLayout.FrontSide, request).Item2;

                    // With no back side, the back takes the front's result, so a front overflow
                    // also marks the back as not fitting. Example: no back side and an overflowing
                    // front gives false for both sides.
                    nameplateIssue.IsBackSideContentFit = (nameplateLayout.BackSide == null && nameplateIssue.IsFrontSideContentFit) ||
                        (nameplateLayout.BackSide != null && _bitmapGenerator.Generate(nameplateLayout.BackSide, request).Item2);
                }
            }
            
            return nameplateIssue;
        }

        private NameplateBitmapGenerationRequest CreateNameplateBitmapGenerationRequest(DelegateDetails delegatedetail)
        {
            // Both sides are drawn at the configured nameplate size, so changing NameplateWidth or
            // NameplateHeight changes which delegates are reported.
            return new NameplateBitmapGenerationRequest
            {
                Width = _configurationProvider.GetAppSetting("NameplateWidth").AsInt32(),
                Height = _configurationProvider.GetAppSetting("NameplateHeight").AsInt32(),
                Data = CreateNameplateData(delegatedetail)
            };
        }

        /// <summary>
        /// These keys are the field names the layout content is filled from. Missing values stay
        /// null, except group.
        /// </summary>
        private List<KeyValuePair<string, string>> CreateNameplateData(DelegateDetails delegateDetails)
        {
            return new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("title", delegateDetails.Title),
                new KeyValuePair<string, string>("firstName", delegateDetails.FirstName),
                new KeyValuePair<string, string>("middleName", delegateDetails.MiddleName),
                new KeyValuePair<string, string>("lastName", delegateDetails.LastName),
                new KeyValuePair<string, string>("country", delegateDetails.Address?.Country),
                new KeyValuePair<string, string>("group", delegateDetails.Groups.Any() ? delegateDetails.Groups.First().Name : string.Empty)
            };
        }
    }
}
