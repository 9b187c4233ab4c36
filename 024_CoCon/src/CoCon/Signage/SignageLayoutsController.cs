/*
 * Exposes version 2.0 REST endpoints to create, list, read, replace, patch and delete signage
 * layouts stored in a LiteDB collection. Listing templates seeds the collection when no template
 * is stored yet. It inserts a fixed set of built-in template layouts, then restyles the one
 * flagged as predefined, uploads embedded bitmaps to LiteDB file storage, links them by file id
 * into that layout's pages, and saves the layout again. Create, replace and patch all rebuild a
 * SignageLayoutDetails through CreateSignageLayoutDetails, so only the fields copied there are
 * written. The private Change helpers depend on template pages and components carrying exact
 * TemplateLayoutId and ComponentName strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using CoCon.Framework.Json;
using CoCon.Signage.Models;
using Swashbuckle.Swagger.Annotations;
using LiteDB;
using Common.Logging;
using CoCon.Signage.LayoutTemplates;
using CoCon.Signage.Properties;
using CoCon.Framework.Extensions;
using System.Drawing.Imaging;
using CoCon.Framework;
using Microsoft.Web.Http;
using AutoMapper;
using Microsoft.AspNetCore.JsonPatch;
using System.Net.Http;

namespace CoCon.Signage
{
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/signage/layouts")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    [SwaggerResponse(HttpStatusCode.MethodNotAllowed, Description = "Invalid license")]
    public class SignageLayoutsController : ApiController
    {
        /// <summary>
        /// Layout documents, looked up and deleted by their string Id.
        /// </summary>
        private readonly ILiteCollection<SignageLayoutDetails> _signageLayoutRepository;

        /// <summary>
        /// File storage for the images uploaded during seeding; the file id stored here is what a
        /// page's imageResourceId property refers to.
        /// </summary>
        private readonly ILiteStorage<string> _storage;
        private readonly ILog _log;

        public SignageLayoutsController(ILiteCollection<SignageLayoutDetails> signageLayoutRepository, ILog log, ILiteStorage<string> storage)
        {
            _signageLayoutRepository = signageLayoutRepository;
            _log = log;
            _storage = storage;
        }

        [HttpPost, Route("")]
        public SignageLayoutDetails CreateSignageLayout(SignageLayoutData data)
        {
            // The id is always a new GUID string, so any id the client might send is ignored.
            // Insert returns the new id as a BsonValue, which converts to the string that the
            // lookup below expects, so the response is the document as stored.
            BsonValue res = _signageLayoutRepository.Insert(CreateSignageLayoutDetails(Guid.NewGuid().ToString(), data));
            return GetSignageLayoutDetails(res);
        }

        [HttpGet, Route("")]
        public List<SignageLayoutDetails> GetSignageLayouts(SignageLayoutType type = SignageLayoutType.Template)
        {
            // Type defaults to Template when the query string omits it.
            var layouts = _signageLayoutRepository.Find(s => s.Type == type).ToList();
            try
            {
                // Seeding happens only for the Template type, and only when no template is stored
                // yet. Any other type with no matches returns an empty list without seeding.
                if (type == SignageLayoutType.Template && !layouts.Any())
                {
                    // The 29 built-in templates, in the order in which they are both stored and
                    // returned.
                    layouts = new List<SignageLayoutDetails>
                    {
                        new PredefineLayout(),
                        new FullFrameLayoutTemplateLandscape(),
                        new FullFrameLayoutTemplatePortrait(),
                        new MeetingData1LayoutTemplateLandscape(),
                        new Wings1LayoutTemplatePortrait(),
                        new MeetingData2LayoutTemplateLandscape(),
                        new Wings2LayoutTemplatePortrait(),
                        new MeetingData3LayoutTemplateLandscape(),
                        new Wings3LayoutTemplatePortrait(),
                        new GridLayoutTemplateLandscape(),
                        new GridLayoutTemplatePortrait(),
                        new TitleFrame1LayoutTemplateLandscape(),
                        new TitleFrameLayoutTemplatePortrait(),
                        new TitleFrame2LayoutTemplateLandscape(),
                        new Wings4LayoutTemplatePortrait(),
                        new TitleFrame3LayoutTemplateLandscape(),
                        new MeetingData1LayoutTemplatePortrait(),
                        new Wings1LayoutTemplateLandscape(),
                        new MeetingData2LayoutTemplatePortrait(),
                        new Wings2LayoutTemplateLandscape(),
                        new MeetingData3LayoutTemplatePortrait(),
                        new MeetingData4LayoutTemplateLandscape(),
                        new MeetingData4LayoutTemplatePortrait(),
                        new MeetingData5LayoutTemplateLandscape(),
                        new MeetingData5LayoutTemplatePortrait(),
                        new MeetingData6LayoutTemplateLandscape(),
                        new MeetingData6LayoutTemplatePortrait(),
                        new MeetingData7LayoutTemplateLandscape(),
                        new MeetingData7LayoutTemplatePortrait()
                    };
                    // The batch size of 5000 is larger than the 29 templates, so the insert is
                    // done in a single batch.
                    _signageLayoutRepository.InsertBulk(layouts.Select(l => l.Cast<SignageLayoutDetails>()), 5000);
                    // SingleOrDefault throws if more than one template is flagged predefined. The
                    // restyle runs after the bulk insert, so its closing Update finds a stored
                    // document with the same id to replace.
                    UpdatePredefinedLayout(layouts.SingleOrDefault(t => t.IsPredefined));
                }
            }
            catch (Exception exception)
            {

                // If seeding fails, the error is logged and the caller gets an empty list. When
                // the failure comes after InsertBulk, the inserted templates stay stored, so a
                // later call finds them and skips seeding.
                _log.Error("GetSignageLayouts failed" + exception);
                return new List<SignageLayoutDetails>();
            }

            // The predefined template in this list is the same object that UpdatePredefinedLayout
            // edited in place, so the response reflects the restyle.
            return layouts;
        }

        [HttpGet, Route("{id}")]
        public SignageLayoutDetails GetSignageLayoutDetails(string id)
        {
            // FindById returns null when no layout has this id.
            return _signageLayoutRepository.FindById(id);
        }

        [HttpPut, Route("{id}")]
        public SignageLayoutDetails UpdateSignageLayout(string id, SignageLayoutData data)
        {
            // The whole document is rebuilt from the request body plus the route id. Any field not
            // copied in CreateSignageLayoutDetails is therefore not kept.
            SignageLayoutDetails details = CreateSignageLayoutDetails(id, data);
            bool res = _signageLayoutRepository.Update(details);
            // Update returns false when no document has this id, so PUT never creates a layout.
            if (!res)
            {
                throw new ApplicationException("Failed to update signage layout");
            }
            // The stored copy is read back and returned rather than the in-memory object.
            return GetSignageLayoutDetails(id);
        }

        [HttpPatch, Route("{id}")]
        public SignageLayoutDetails PatchSignageLayout(string id, JsonPatchDocument<SignageLayoutData> patchData)
        {
            SignageLayoutDetails signageLayout = _signageLayoutRepository.FindById(id);
            // The stored layout is mapped to the input shape with the static AutoMapper
            // configuration, so the patch operations address SignageLayoutData paths.
            var signageLayoutData = Mapper.Map<SignageLayoutData>(signageLayout);

            // The JSON Patch operations change only this in-memory copy. Nothing is saved until
            // the full update below.
            patchData.ApplyTo(signageLayoutData);

            // Going through UpdateSignageLayout gives patch the same full-document replacement and
            // not-found failure as PUT.
            return UpdateSignageLayout(id, signageLayoutData);
        }

        [HttpDelete, Route("{id}")]
        public void RemoveSignageLayout(string id)
        {
            // Delete returns false when the id is absent, and this is turned into an exception.
            bool res = _signageLayoutRepository.Delete(id);
            if (!res)
            {
                throw new ApplicationException("Failed to remove signage layout");
            }
        }

        /// <summary>
        /// Copies the client-settable fields onto a new document with the given id. Both create and
        /// update use it, so a field added to the model must be added here to be stored.
        /// </summary>
        private SignageLayoutDetails CreateSignageLayoutDetails(string id, SignageLayoutData data)
        {
            return new SignageLayoutDetails()
            {
                Id = id,
                Name = data.Name,
                Type = data.Type,
                TargetScreenOrientation = data.TargetScreenOrientation,
                Pages = data.Pages,
                DefaultPageId = data.DefaultPageId,
                IsPredefined = data.IsPredefined,
                PageTransitions = data.PageTransitions
            };
        }

        /// <summary>
        /// All the edits below change the layout in memory, and a single Update saves them at the
        /// end. If any step throws first, nothing about the predefined layout is saved. Image files
        /// that were already uploaded stay in storage.
        /// </summary>
        private void UpdatePredefinedLayout(SignageLayoutDetails predefinedLayout)
        {
            ChangeBackgroundColour(predefinedLayout);
            ChangeMeetingNameDetailStyle(predefinedLayout);
            ChangeClockTextStyle(predefinedLayout);
            ChangeCurrentAgendaContent(predefinedLayout);
            ChangeTitleFrameTextStyle(predefinedLayout);
            ChangeMeetingData6ContentLandscape1(predefinedLayout);
            ChangeWings1ScrollContent(predefinedLayout);
            ChangeMeetingData6TextStyleLandscape1(predefinedLayout);
            ChangeMeetingData6TextStyleLandscape2(predefinedLayout);
            UploadImageSourceForPredefinedLayout(predefinedLayout);
            bool res = _signageLayoutRepository.Update(predefinedLayout);
            if (!res)
            {
                throw new ApplicationException("Failed to update predefined signage layout");
            }
        }

        /// <summary>
        /// Uploads five embedded bitmaps, each to a different page of the predefined layout,
        /// identified by TemplateLayoutId. The second argument becomes the stored file name.
        /// </summary>
        private void UploadImageSourceForPredefinedLayout(SignageLayoutDetails predefinedLayout)
        {
            var logoInMettingRunning = Resources.LogoInMeetingRunning;
            UploadImageToSignagePage(predefinedLayout, logoInMettingRunning, "logoInMeetingRunning", "MeetingData5Landscape");

            var logoInNoMetting = Resources.LogoInNoMeeting;
            UploadImageToSignagePage(predefinedLayout, logoInNoMetting, "logoInNoMeeting", "MeetingData6Landscape1");

            var logoInVotingEnded = Resources.LogoInVotingEnded;
            UploadImageToSignagePage(predefinedLayout, logoInVotingEnded, "logoInVotingEnded", "MeetingData6Landscape2");

            var offInMeetingPause = Resources.OffInMeetingPause;
            UploadImageToSignagePage(predefinedLayout, offInMeetingPause, "offInMeetingPause", "TitleFrame2Landscape2");

            var welcomeImage = Resources.WelcomInMeetingPrepared;
            UploadImageToSignagePage(predefinedLayout, welcomeImage, "welcomInMeetingPrepared", "TitleFrame2Landscape1");
        }

        /// <summary>
        /// Each call stores a new PNG under a fresh GUID file id. It then finds the page with the
        /// given TemplateLayoutId, that page's single Image component, and its imageResourceId
        /// property, and writes the file id there. A missing page, component or property makes
        /// SingleOrDefault return null and the chained access throw.
        /// </summary>
        private void UploadImageToSignagePage(SignageLayoutDetails predefinedLayout, System.Drawing.Bitmap bitmap, string imageName, string pageId)
        {
            // The bitmap is encoded as PNG through the framework's ToStream extension before
            // upload.
            var backgroundImage = _storage.Upload(Guid.NewGuid().ToString(), imageName, bitmap.ToStream(ImageFormat.Png));
            var background = predefinedLayout
                              .Pages.SingleOrDefault(t => t.TemplateLayoutId == pageId)
                              .Components.SingleOrDefault(t => t.ComponentName == "Image")
                              .PropertyValues.SingleOrDefault(t => t.PropertyName == "imageResourceId");
            background.Value = backgroundImage.Id;
        }

        /// <summary>
        /// Sets the background colour of the Empty component on the FullFrameLandscape page to
        /// black.
        /// </summary>
        private void ChangeBackgroundColour(SignageLayoutDetails predefinedLayout)
        {
            var colorValue = predefinedLayout.Pages.SingleOrDefault(t => t.TemplateLayoutId == "FullFrameLandscape")
            .Components.SingleOrDefault(c => c.ComponentName == "Empty")
            .PropertyValues.SingleOrDefault(p => p.PropertyName == "backgroundColor");
            colorValue.Value = "#000000";
        }

        /// <summary>
        /// Gives the MeetingName component on the MeetingData5Landscape page a green background
        /// with large, light, bold detail text.
        /// </summary>
        private void ChangeMeetingNameDetailStyle(SignageLayoutDetails predefinedLayout)
        {
            var _meetingName = predefinedLayout.Pages.SingleOrDefault(t => t.TemplateLayoutId == "MeetingData5Landscape")
                               .Components.SingleOrDefault(c => c.ComponentName == "MeetingName");

            // Property values are strings, so colours are hex codes and sizes are decimal strings,
            // such as "44".
            _meetingName.PropertyValues.SingleOrDefault(p => p.PropertyName == "backgroundColor").Value = "#a6cf39";

            _meetingName.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                        .SubValues.SingleOrDefault(t => t.PropertyName == "detailSize").Value = "44";

            _meetingName.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                        .SubValues.SingleOrDefault(t => t.PropertyName == "detailColor").Value = "#f2f2f2";

            _meetingName.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                        .SubValues.SingleOrDefault(t => t.PropertyName == "detailBold").Value = "Bold";
        }

        /// <summary>
        /// Styles the Clock component on MeetingData5Landscape with the same green background as
        /// the meeting name, and light detail text at size 26.
        /// </summary>
        private void ChangeClockTextStyle(SignageLayoutDetails predefinedLayout)
        {

            var _clock = predefinedLayout.Pages.SingleOrDefault(t => t.TemplateLayoutId == "MeetingData5Landscape")
                               .Components.SingleOrDefault(c => c.ComponentName == "Clock");

            _clock.PropertyValues.SingleOrDefault(p => p.PropertyName == "backgroundColor").Value = "#a6cf39";

            _clock.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
               .SubValues.SingleOrDefault(t => t.PropertyName == "detailSize").Value = "26";

            _clock.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                        .SubValues.SingleOrDefault(t => t.PropertyName == "detailColor").Value = "#f2f2f2";
        }

        /// <summary>
        /// Sets the CurrentAgenda component on MeetingData5Landscape to dark italic text at size
        /// 24. Here detailBold holds "Italic", so this property carries the font style and not only
        /// boldness.
        /// </summary>
        private void ChangeCurrentAgendaContent(SignageLayoutDetails predefinedLayout)
        {
            var _currentAgenda = predefinedLayout.Pages.SingleOrDefault(t => t.TemplateLayoutId == "MeetingData5Landscape")
                               .Components.SingleOrDefault(c => c.ComponentName == "CurrentAgenda");

            _currentAgenda.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
            .SubValues.SingleOrDefault(t => t.PropertyName == "detailBold").Value = "Italic";

            _currentAgenda.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
               .SubValues.SingleOrDefault(t => t.PropertyName == "detailColor").Value = "#282C2E";

            _currentAgenda.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
               .SubValues.SingleOrDefault(t => t.PropertyName == "detailSize").Value = "24";
        }

        /// <summary>
        /// Edits the TitleFrame2Landscape1 page, which is also the page that receives the welcome
        /// image. Its Clock and Date components get light text at size 26, and the clock is
        /// right-aligned.
        /// </summary>
        private void ChangeTitleFrameTextStyle(SignageLayoutDetails predefinedLayout)
        {
            var _components = predefinedLayout.Pages.SingleOrDefault(t => t.TemplateLayoutId == "TitleFrame2Landscape1")
                               .Components;

            var _clock = _components.SingleOrDefault(c => c.ComponentName == "Clock");

            _clock.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                .SubValues.SingleOrDefault(t => t.PropertyName == "detailColor").Value = "#f3f3f3";

            _clock.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                .SubValues.SingleOrDefault(t => t.PropertyName == "detailSize").Value = "26";

            _clock.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                .SubValues.SingleOrDefault(t => t.PropertyName == "detailAlignment").Value = "right";

            var _date = _components.SingleOrDefault(c => c.ComponentName == "Date");

            _date.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
               .SubValues.SingleOrDefault(t => t.PropertyName == "detailColor").Value = "#f3f3f3";

            _date.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                .SubValues.SingleOrDefault(t => t.PropertyName == "detailSize").Value = "26";
        }

        /// <summary>
        /// Edits the MeetingData6Landscape1 page, which also receives the no-meeting logo. It gives
        /// the Date and Clock components the same light size-26 style as the title frame page, with
        /// the clock right-aligned.
        /// </summary>
        private void ChangeMeetingData6ContentLandscape1(SignageLayoutDetails predefinedLayout)
        {
            var _components = predefinedLayout
                                .Pages.SingleOrDefault(t => t.TemplateLayoutId == "MeetingData6Landscape1")
                                .Components;

            var _date = _components.SingleOrDefault(c => c.ComponentName == "Date");

            _date.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                .SubValues.SingleOrDefault(t => t.PropertyName == "detailColor").Value = "#f3f3f3";

            _date.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                .SubValues.SingleOrDefault(t => t.PropertyName == "detailSize").Value = "26";

            var _clock = _components.SingleOrDefault(c => c.ComponentName == "Clock");

            _clock.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                .SubValues.SingleOrDefault(t => t.PropertyName == "detailColor").Value = "#f3f3f3";

            _clock.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                .SubValues.SingleOrDefault(t => t.PropertyName == "detailSize").Value = "26";

            _clock.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                .SubValues.SingleOrDefault(t => t.PropertyName == "detailAlignment").Value = "right";
        }

        /// <summary>
        /// Acts on the TitleFrame2Landscape2 page, not a Wings page, even though the method name
        /// says Wings1. That is the page that receives the meeting-pause image. It styles the Clock
        /// and sets a ScrollText component to bold light text at size 36 with a fixed lunch-break
        /// message.
        /// </summary>
        private void ChangeWings1ScrollContent(SignageLayoutDetails predefinedLayout)
        {
            var _components = predefinedLayout
                   .Pages.SingleOrDefault(t => t.TemplateLayoutId == "TitleFrame2Landscape2")
                   .Components;

            var _clock = _components.SingleOrDefault(c => c.ComponentName == "Clock");

            _clock.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                .SubValues.SingleOrDefault(t => t.PropertyName == "detailColor").Value = "#f3f3f3";

            _clock.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                   .SubValues.SingleOrDefault(t => t.PropertyName == "detailSize").Value = "26";

            _clock.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                .SubValues.SingleOrDefault(t => t.PropertyName == "detailAlignment").Value = "right";

            var _scrollText = _components.SingleOrDefault(c => c.ComponentName == "ScrollText");
            _scrollText.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                .SubValues.SingleOrDefault(t => t.PropertyName == "detailColor").Value = "#f3f3f3";

            _scrollText.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                         .SubValues.SingleOrDefault(t => t.PropertyName == "detailSize").Value = "36";

            _scrollText.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                         .SubValues.SingleOrDefault(t => t.PropertyName == "detailBold").Value = "Bold";

            // The scroll text is a literal string. Changing the message or its time means editing
            // this value, and it is saved only for newly seeded collections.
            _scrollText.PropertyValues.SingleOrDefault(p => p.PropertyName == "scrollTextString")
                        .Value = "Lunch break, meeting will resume at 13:30";
        }

        /// <summary>
        /// Acts on the Wings1Landscape page, not a MeetingData6 page, even though the method name
        /// says MeetingData6. It gives CurrentAgenda the same dark italic size-24 style as on
        /// MeetingData5Landscape, and turns ScrollText into a red banner with a voting prompt.
        /// </summary>
        private void ChangeMeetingData6TextStyleLandscape1(SignageLayoutDetails predefinedLayout)
        {
            var _components = predefinedLayout
                   .Pages.SingleOrDefault(t => t.TemplateLayoutId == "Wings1Landscape")
                   .Components;

            var _currentAgenda = _components.SingleOrDefault(c => c.ComponentName == "CurrentAgenda");
            _currentAgenda.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                        .SubValues.SingleOrDefault(t => t.PropertyName == "detailColor").Value = "#282C2E";

            _currentAgenda.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
               .SubValues.SingleOrDefault(t => t.PropertyName == "detailSize").Value = "24";

            _currentAgenda.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
               .SubValues.SingleOrDefault(t => t.PropertyName == "detailBold").Value = "Italic";

            var _scrollText = _components.SingleOrDefault(c => c.ComponentName == "ScrollText");
            // Only this ScrollText gets its own background colour. The other scroll text in this
            // file keeps its template background.
            _scrollText.PropertyValues.SingleOrDefault(p => p.PropertyName == "backgroundColor")
                        .Value = "#ff3341";

            _scrollText.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
               .SubValues.SingleOrDefault(t => t.PropertyName == "detailColor").Value = "#f3f3f3";

            _scrollText.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                         .SubValues.SingleOrDefault(t => t.PropertyName == "detailSize").Value = "36";

            _scrollText.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
                         .SubValues.SingleOrDefault(t => t.PropertyName == "detailBold").Value = "Bold";

            _scrollText.PropertyValues.SingleOrDefault(p => p.PropertyName == "scrollTextString")
                .Value = "Please Vote Now";
        }

        /// <summary>
        /// Edits the MeetingData6Landscape2 page, which also receives the voting-ended logo. Only
        /// its Clock changes: size 26, right-aligned, with the template's colour kept.
        /// </summary>
        private void ChangeMeetingData6TextStyleLandscape2(SignageLayoutDetails predefinedLayout)
        {
            var _components = predefinedLayout
                .Pages.SingleOrDefault(t => t.TemplateLayoutId == "MeetingData6Landscape2")
                .Components;
            var _clock = _components.SingleOrDefault(c => c.ComponentName == "Clock");
            _clock.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
               .SubValues.SingleOrDefault(t => t.PropertyName == "detailSize").Value = "26";

            _clock.PropertyValues.SingleOrDefault(p => p.PropertyName == "textStyle")
               .SubValues.SingleOrDefault(t => t.PropertyName == "detailAlignment").Value = "right";
        }
    }
}
