/*
 * A Web API for nameplate layouts stored in a LiteDB collection and for rendering their sides. The
 * layout endpoints read, create, replace, patch and delete documents by string id, and the first
 * template listing seeds the default templates when none are stored. The front and back endpoints
 * load a layout, render the chosen side through the generator, upload the result as a BMP to
 * LiteDB file storage and return its file id together with the fit flag. Failures are raised as
 * ApplicationException.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Web.Http;
using CoCon.Framework.Extensions;
using BelroVik.Nameplates.Models;
using LiteDB;
using Microsoft.Web.Http;
using Swashbuckle.Swagger.Annotations;
using AutoMapper;
using Microsoft.AspNetCore.JsonPatch;
using System.Net;

namespace BelroVik.Nameplates
{
    [ApiVersion("1.0")]
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/nameplates")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    [SwaggerResponse(HttpStatusCode.MethodNotAllowed, Description = "Invalid license")]
    public class NameplatesController: ApiController
    {
        public NameplatesController(ILiteCollection<NameplateLayoutDetails> nameplateLayoutRepository,
            ILiteStorage<string> storage, 
            NameplateBitmapGenerator generator)
        {
            _nameplateLayoutRepository = nameplateLayoutRepository;
            _storage = storage;
            _generator = generator;
        }
        
        [HttpGet]
        [Route("layouts")]
        public List<NameplateLayoutDetails> GetNameplateLayouts(NameplateLayoutType type = NameplateLayoutType.Template)
        {
            // Only the Template type seeds defaults; other types with no stored layouts return an
            // empty list.
            List<NameplateLayoutDetails> list = _nameplateLayoutRepository.Find(nl => nl.Type == type).ToList();
            if (type == NameplateLayoutType.Template && !list.Any())
            {
                // A batch size of 5000 covers all ten templates in one batch, and the seeded list
                // itself is returned without a second query.
                _nameplateLayoutRepository.InsertBulk(NameplateLayoutTemplates, 5000);
                return NameplateLayoutTemplates;
            }
            return list;
        }

        [HttpGet]
        [Route("layouts/{id}")]
        public NameplateLayoutDetails GetNameplateLayoutDetails(string id)
        {
            // FindById returns null for an unknown id.
            return _nameplateLayoutRepository.FindById(id);
        }
        
        [HttpPost]
        [Route("layouts")]
        public NameplateLayoutDetails CreateNameplateLayout(NameplateLayoutData data)
        {
            // A new GUID string becomes the id; the key returned by Insert is used to read the
            // stored record back.
            BsonValue bsonValue = _nameplateLayoutRepository.Insert(CreateNameplateLayoutDetails(Guid.NewGuid().ToString(), data));
            return GetNameplateLayoutDetails(bsonValue);
        }

        [HttpPut]
        [Route("layouts/{id}")]
        public NameplateLayoutDetails UpdateNameplateLayout(string id, NameplateLayoutData data)
        {
            // The whole document is replaced; Update returns false when no document has this id.
            if (!_nameplateLayoutRepository.Update(CreateNameplateLayoutDetails(id, data)))
            {
                throw new ApplicationException("Failed to update nameplate layout");
            }

            return GetNameplateLayoutDetails(id);
        }

        [HttpPatch]
        [Route("layouts/{id}")]
        public NameplateLayoutDetails PatchNameplateLayout(string id, JsonPatchDocument<NameplateLayoutData> patchData)
        {
            // The stored layout is mapped to its editable data, patched in memory, and then
            // written back through the full update path.
            NameplateLayoutData layoutData = Mapper.Map<NameplateLayoutData>(_nameplateLayoutRepository.FindById(id));
            patchData.ApplyTo(layoutData);
            return UpdateNameplateLayout(id, layoutData);
        }
        
        [HttpDelete]
        [Route("layouts/{id}")]
        public void RemoveNameplateLayout(string id)
        {
            // Delete returns false when the id is not found.
            if (!_nameplateLayoutRepository.Delete(id))
            {
                throw new ApplicationException("Failed to remove nameplate layout");
            }
        }

        [HttpPost]
        [Route("layouts/{id}/front")]
        public NameplateBitmapGenerationResponse GenerateFrontBitmap(string id, [FromBody] NameplateBitmapGenerationRequest request)
        {
            NameplateLayoutDetails nameplateLayout = _nameplateLayoutRepository.FindById(id);
            if (nameplateLayout != null)
            {
                // No image dictionary is passed, so image blocks are read from the same file
                // storage.
                var bitmap = _generator.Generate(nameplateLayout.FrontSide, request);
                // Each render is uploaded under a fresh GUID, so repeated renders of the same
                // layout do not overwrite each other.
                LiteFileInfo<string> tempNameplateBitmap = _storage.Upload(Guid.NewGuid().ToString(), $"temp_nameplate{nameplateLayout.Id}_front.bmp", bitmap.Item1.ToStream(ImageFormat.Bmp));
                return new NameplateBitmapGenerationResponse { BitmapResourceId = tempNameplateBitmap.Id, IsContentFit = bitmap.Item2};
            }
            throw new ApplicationException("Failed to generate nameplate Bitmap");        
        }

        [HttpPost]
        [Route("layouts/{id}/back")]
        public NameplateBitmapGenerationResponse GenerateBackBitmap(string id, [FromBody] NameplateBitmapGenerationRequest request)
        {
            NameplateLayoutDetails nameplateLayout = _nameplateLayoutRepository.FindById(id);
            if (nameplateLayout != null)
            {
                // A layout without a back side renders its front side here.
                var bitmap = _generator.Generate(nameplateLayout.BackSide ?? nameplateLayout.FrontSide, request);
                LiteFileInfo<string> tempNameplateBitmap = _storage.Upload(Guid.NewGuid().ToString(), $"temp_nameplate{nameplateLayout.Id}_back.bmp", bitmap.Item1.ToStream(ImageFormat.Bmp));
                return new NameplateBitmapGenerationResponse { BitmapResourceId = tempNameplateBitmap.Id, IsContentFit = bitmap.Item2 };
            }
            throw new ApplicationException("Failed to generate nameplate Bitmap");          
        }

        /// <summary>
        /// A new list is built on each access, holding the ten default layouts.
        /// </summary>
        private static List<NameplateLayoutDetails> NameplateLayoutTemplates
        {
            get
            {
                return new List<NameplateLayoutDetails>
                {
                    DefaultNameplateLayouts.FullFrameLayout,
                    DefaultNameplateLayouts.SplitFrameLayout,
                    DefaultNameplateLayouts.ThreeLinesSplitFrameLayout,
                    DefaultNameplateLayouts.GraphicLeftLayout,
                    DefaultNameplateLayouts.ThreeLinesGraphicLeftLayout,
                    DefaultNameplateLayouts.GraphicRightLayout,
                    DefaultNameplateLayouts.ThreeLinesGraphicRightLayout,
                    DefaultNameplateLayouts.WingsLayout,
                    DefaultNameplateLayouts.ThreeLinesWingsLayout,
                    DefaultNameplateLayouts.CrossFrameLayout
                };
            }
        }

        /// <summary>
        /// This method is used for both create and update, so an update replaces the stored type,
        /// name and both sides together.
        /// </summary>
        private static NameplateLayoutDetails CreateNameplateLayoutDetails(string id, NameplateLayoutData data)
        {
            return new NameplateLayoutDetails
            {
                Id = id,
                Type = data.Type,
                Name = data.Name,
                BackSide = data.BackSide,
                FrontSide = data.FrontSide
            };
        }

        private readonly ILiteCollection<NameplateLayoutDetails> _nameplateLayoutRepository;
        private readonly ILiteStorage<string> _storage;
        private readonly NameplateBitmapGenerator _generator;
    }
}
