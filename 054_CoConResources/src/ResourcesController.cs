/*
 * Serves the LiteDB file storage over HTTP, in both API versions: it lists stored files, lists
 * installed font names, downloads one file as an attachment, uploads a multipart body and deletes
 * by id. All file work goes through the single injected ILiteStorage. Downloads pass that storage
 * and the file info to TemporaryFileResponseMessage, which acts when the response is disposed.
 */
using CoCon.Framework.Web;
using LiteDB;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Http;
using CoCon.Resources.Models;
using Microsoft.Web.Http;

namespace CoCon.Resources
{
    [ApiVersion("1.0")]
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/resources")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    public class ResourcesController : ApiController
    {
        private readonly ILiteStorage<string> _storage;

        public ResourcesController(ILiteStorage<string> storage)
        {
            _storage = storage;
        }
        
        [HttpGet]
        [Route("")]
        public List<ResourceInfo> GetAllResources()
        {
            // Each storage entry is copied into a ResourceInfo, so only these five fields are
            // serialized. ToList materializes the query before returning.
            return _storage.FindAll().Select(fileInfo => new ResourceInfo
            {
                Id = fileInfo.Id,
                Filename = fileInfo.Filename,
                Length = fileInfo.Length,
                MimeType = fileInfo.MimeType,
                UploadDate = fileInfo.UploadDate
            }).ToList();
        }
        
        [HttpGet]
        [Route("fonts")]
        public List<string> GetAvailableFonts()
        {
            // The font collection is read on the server machine, and it is disposed after the
            // names are copied out.
            using (var installedFonts = new InstalledFontCollection())
            {
                return installedFonts.Families.Select(f => f.Name).ToList();
            }
        }
        
        [HttpGet]
        [Route("{id}")]
        public HttpResponseMessage GetResource(string id)
        {
            var fileInfo = _storage.FindById(id);
            // An unknown id gives FindById a null result, which is answered with 404.
            if (fileInfo == null)
            {
                return new HttpResponseMessage(HttpStatusCode.NotFound);
            }
            // This response type closes the stream when it is disposed. It also deletes the stored
            // file if the filename starts with "temp_", so such files can be downloaded once.
            var response = new TemporaryFileResponseMessage(_storage, fileInfo)
            {
                // Use the OpenRead which is a read-only stream
                Content = new StreamContent(fileInfo.OpenRead())
            };

            // The length comes from the stored metadata, not from reading the stream.
            response.Content.Headers.ContentLength = fileInfo.Length;
            response.Content.Headers.ContentType = new MediaTypeHeaderValue(fileInfo.MimeType);
            // "attachment" asks clients to save the file under its stored name instead of showing
            // it inline.
            response.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment")
            {
                FileName = fileInfo.Filename
            };
            return response;
        }

        [HttpPost]
        [Route("")]
        [SwaggerForm("Resource", "Upload a resource")]
        public async Task<IHttpActionResult> UploadResource()
        {
            if (!Request.Content.IsMimeMultipartContent())
            {
                return StatusCode(HttpStatusCode.UnsupportedMediaType);
            }

            // Only the first multipart section is stored, and any further sections are ignored.
            HttpContent content = (await Request.Content.ReadAsMultipartAsync()).Contents.FirstOrDefault();
            if (content != null)
            {
                // The quotes around the disposition filename are stripped, so "a.png" is stored as
                // a.png.
                var fileName = content.Headers.ContentDisposition.FileName?.Trim('\"');
                // Each upload gets a fresh GUID id, so uploading the same file twice creates two
                // entries.
                var fileInfo = _storage.Upload(Guid.NewGuid().ToString(), fileName,
                    await content.ReadAsStreamAsync());

                // The LiteDB file info is returned directly, not a ResourceInfo.
                return Ok(fileInfo);
            }
            // A multipart body with no sections lands here.
            return BadRequest();
        }

        [HttpDelete]
        [Route("{id}")]
        public void DeleteResource(string id)
        {
            // The same empty success response is returned whether or not the id existed.
            _storage.Delete(id);
        }
    }
}
