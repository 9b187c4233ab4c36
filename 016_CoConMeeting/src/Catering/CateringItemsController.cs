/*
 * Web API endpoints for the catalogue of catering items, which lives behind the catering service
 * interface. Icons are stored as files in LiteDB storage, keyed by resource id. Reads pass each
 * service record through MeetingTranslator. Adds and updates go through CreateCateringItem, which
 * copies the icon file's bytes into the record sent to the service. Update and remove delete an
 * old icon file once the item no longer refers to it.
 */
using SolnoRia.ClientFramework.Service;
using LiteDB;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Routing;

namespace CoCon.Meeting.Catering
{
    /// <summary>
    /// Request body for adding, replacing or patching an item. A null or empty IconResourceId means
    /// the item has no icon.
    /// </summary>
    public class CateringItemData
    {
        public string Name { get; set; }
        public string IconResourceId { get; set; }
    }

    [RoutePrefix("api/v{version:apiVersion}/catering/items")]
    [Microsoft.Web.Http.ApiVersion("2.0")]
    [Swashbuckle.Swagger.Annotations.SwaggerResponse(System.Net.HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    public class CateringItemsController : ApiController
    {
        private readonly ICoCoSService _coCoSService;
        private readonly MeetingTranslator _translator;
        private readonly ILiteStorage<string> _storage;

        public CateringItemsController(ICoCoSService coCoSService, MeetingTranslator translator, ILiteStorage<string> storage)
        {
            _coCoSService = coCoSService;
            _translator = translator;
            _storage = storage;
        }

        [Route("")]
        [HttpGet]
        public List<CateringItem> GetCateringItems()
        {
            return _coCoSService.GetCaterings().Select(_translator.ToCateringItem).ToList();
        }

        [Route("")]
        [HttpPost]
        public CateringItem AddCateringItem(CateringItemData data)
        {
            // The new record is built with Id 0. The id the service assigns comes back in added.Id
            // and is used to read the stored item back.
            var added = _coCoSService.AddCatering(CreateCateringItem("0", data));
            if (added.State != SolnoRia.ProcessorState.Ok)
            {
                throw new System.ApplicationException($"Failed to add catering item ({added.State}): {added.Message}.");
            }

            return _translator.ToCateringItem(_coCoSService.GetCatering(added.Id));
        }

        [Route("{id}")]
        [HttpPut]
        public void UpdateCateringItem(string id, CateringItemData data)
        {
            var catering = _coCoSService.GetCatering(int.Parse(id));
            // The old icon file is deleted before the update is sent, when the item had an icon
            // and the new data names a different one or none.
            if (!catering.IconResourceId.Equals(data.IconResourceId) && !string.IsNullOrEmpty(catering.IconResourceId))
            {
                _storage.Delete(catering.IconResourceId);
            }

            if (!_coCoSService.UpdateCatering(CreateCateringItem(id, data)))
            {
                throw new System.ApplicationException($"Failed to update catering item.");
            }
        }

        [Route("{id}")]
        [HttpPatch]
        public void PatchCateringItem(string id, Microsoft.AspNetCore.JsonPatch.JsonPatchDocument<CateringItemData> patchData)
        {
            // Reads the current item and converts it to CateringItemData. It applies the JSON
            // patch to that copy and then runs the full update with it. Single throws if no item
            // has this id.
            var item = AutoMapper.Mapper.Map<CateringItemData>(GetCateringItems().Single(i => i.Id == id));
            patchData.ApplyTo(item);
            UpdateCateringItem(id, item);
        }

        [Route("{id}")]
        [HttpDelete]
        public void RemoveCateringItem(string id)
        {
            var catering = _coCoSService.GetCatering(int.Parse(id));
            if (catering == null)
            {
                throw new System.ApplicationException("No catering item found.");
            }

            // The item is removed from the service before its icon is deleted, so a failed removal
            // leaves the icon file in place.
            if (!_coCoSService.RemoveCatering(int.Parse(id)))
            {
                throw new System.ApplicationException($"Failed to remove catering item.");
            }

            if (!string.IsNullOrEmpty(catering.IconResourceId))
            {
                _storage.Delete(catering.IconResourceId);
            }
        }

        private ConferenceService CreateCateringItem(string id, CateringItemData data)
        {
            // A null IconResourceId is sent as an empty string. IconData is filled only when an
            // icon id is given, by reading that file from storage.
            var item = new ConferenceService
            {
                Id = int.Parse(id),
                Name = data.Name,
                IconResourceId = data.IconResourceId ?? string.Empty,
                IconData = string.IsNullOrEmpty(data.IconResourceId) ? null : new BinaryData { Data = StreamToBytes(_storage.FindById(data.IconResourceId)), Type = @"[png]" }
            };
            return item;
        }

        /// <summary>
        /// Copies the stored file's whole content into a byte array.
        /// </summary>
        private byte[] StreamToBytes(LiteFileInfo<string> file)
        {
            using (var memoryStream = new MemoryStream())
            {
                file.CopyTo(memoryStream);
                return memoryStream.ToArray();
            }
        }
    }
}
