using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Microsoft.Web.Http;
using Swashbuckle.Swagger.Annotations;
using System.Web.Http;
using CoCon.Framework;
using CoCon.Framework.Extensions;
using BelroVik.Synoptic.Application;
using BelroVik.Synoptic.Models;
using LiteDB;
using Microsoft.AspNetCore.JsonPatch;

namespace BelroVik.Synoptic
{
    /// <summary>
    /// Allows to request information about available synoptics, including their data and download backgrounds.
    /// </summary>
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/synoptics/{room}")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    public class SynopticsController : ApiController
    {
        /// <summary>
        /// The storage holds background image files that are exchanged by ResourceId with clients.
        /// </summary>
        private readonly IRoomSynopticService _service;
        private readonly ILiteStorage<string> _storage;
        
#pragma warning disable CS1591

        public SynopticsController(
            IRoomSynopticService service,
            ILiteStorage<string> storage)
        {
            _service = service;
            _storage = storage;
        }
#pragma warning restore CS1591

        /// <summary>
        /// Gets a list of RoomSynoptics available on the server for the requested room.
        /// </summary>
        /// <returns>A list of Synoptics for a requested room, including their id, name and description.</returns>
        [Route("")]
        [HttpGet]
        public List<RoomSynopticInfo> GetAllRoomSynoptics()
        {
            return _service.GetAllRoomSynoptics().Select(ToRoomSynopticInfo).ToList();
        }
        
        /// <summary>
        /// Gets the configuration data of a specific RoomSynoptic.
        /// </summary>
        /// <param name="id">The id of the requested synoptic. See inner description from value id of GetAllRoomSynoptics() as generic id "number".</param>
        /// <returns>The object containing the requested synoptic.</returns>
        /// <response code="404">Id does not match any synoptic on the server.</response>
        [Route("{id}")]
        [HttpGet]
        public RoomSynopticDetails GetRoomSynopticDetails(string id)
        {
            // A non-numeric id throws FormatException rather than giving a 404; a missing id
            // depends on what GetRoomSynoptic does.
            return ToRoomSynopticDetails(_service.GetRoomSynoptic(Int32.Parse(id)));
        }

        /// <summary>
        /// Creates a RoomSynoptic with the given name, but without nodes or background image.
        /// </summary>
        /// <param name="name">The name of the new synoptic.</param>
        /// <returns>The newly created room synoptic in its entirety.</returns>
        [Route("empty/{name}")]
        [HttpPost]
        public RoomSynopticDetails CreateEmptyRoomSynoptic(string name)
        {
            return ToRoomSynopticDetails(_service.CreateRoomSynoptic(name));
        }

        /// <summary>
        /// Creates a RoomSynoptic with the given content.
        /// The Id of the content is ignored.
        /// </summary>
        /// <param name="model">The value of the synoptic to create.</param>
        /// <returns>The newly created room synoptic in its entirety.</returns>
        [Route("")]
        [HttpPost]
        public RoomSynopticDetails CreateRoomSynoptic([FromBody] RoomSynopticData model)
        {
            // The model is first translated to RoomSynopticDetails, whose Id is not set from
            // RoomSynopticData, so ToRoomSynoptic gives it Id 0.
            return ToRoomSynopticDetails(_service.SaveRoomSynoptic(ToRoomSynoptic(model.Translate<RoomSynopticDetails>())));
        }

        /// <summary>
        /// Updates only specific parts of the given room synoptic, if the synoptic exists.
        /// </summary>
        /// <param name="id">The id of the synoptic configuration to patch.</param>
        /// <param name="patchData">The this array contains a json object in the format [{ "op": "replace","path": key, "value": value}] where key must define the complete path to the value to update inside the synoptic and value is the new value.</param>
        /// <returns>The updated synoptic.</returns>
        [Route("{id}")]
        [HttpPatch]
        public RoomSynopticDetails PatchRoomSynoptic(string id, JsonPatchDocument<RoomSynopticDetails> patchData)
        {
            // The patch is applied to the same details model a GET returns, so patch paths must
            // use its property names, and the background image goes through an upload and download
            // round trip before saving.
            var roomSynoptic = GetRoomSynopticDetails(id);
            patchData.ApplyTo(roomSynoptic);
            return ToRoomSynopticDetails(_service.SaveRoomSynoptic(ToRoomSynoptic(roomSynoptic)));
        }

        /// <summary>
        /// Replaces the Synoptic with the given id with the given value.
        /// </summary>
        /// <param name="id">The id of the synoptic to replace.</param>
        /// <param name="model">The value of the replacement synoptic.</param>
        /// <returns>The newly configured synoptic.</returns>
        [Route("{id}")]
        [HttpPut]
        public RoomSynopticDetails UpdateRoomSynoptic(string id, [FromBody] RoomSynopticData model)
        {
            var data = ToRoomSynoptic(model.Translate<RoomSynopticDetails>());
            // The route id overrides anything in the body, so a PUT always targets the synoptic
            // named in the URL; a non-numeric id throws FormatException.
            data.Id = Int32.Parse(id);
            return ToRoomSynopticDetails(_service.SaveRoomSynoptic(data));
        }

        /// <summary>
        /// Deletes the RoomSynoptic with the specified id from the configuration. 
        /// </summary>
        /// <param name="id">The ID of the RoomSynoptic to be deleted.</param>
        [Route("{id}")]
        [HttpDelete]
        public void RemoveRoomSynoptic(string id)
        {
            _service.RemoveRoomSynoptic(Int32.Parse(id));
        }

        /// <summary>
        /// Static because it reads only the synoptic; the details mapping needs the instance
        /// storage for the background image.
        /// </summary>
        private static RoomSynopticInfo ToRoomSynopticInfo(RoomSynoptic s)
        {
            return new RoomSynopticInfo() { Id = s.Id.ToString(), Name = s.Name, Description = s.Description };
        }

        private RoomSynopticDetails ToRoomSynopticDetails(RoomSynoptic roomSynoptic)
        {
            return new RoomSynopticDetails
            {
                Id = roomSynoptic.Id.ToString(),
                Name = roomSynoptic.Name,
                Description = roomSynoptic.Description,
                BackgroundColor = roomSynoptic.BackgroundColor,
                Width = roomSynoptic.Width,
                Height = roomSynoptic.Height,
                Nodes = roomSynoptic.Nodes.OrderBy(n => n.NodeId).ToList(),
                BackgroundImage = ToBackgroundImageInfo(roomSynoptic.BackgroundImage)
            };
        }
        
        private RoomSynoptic ToRoomSynoptic(RoomSynopticDetails roomSynoptic)
        {
            return new RoomSynoptic
            {
                Id = roomSynoptic.Id != null ? Int32.Parse(roomSynoptic.Id) : 0,
                Name = roomSynoptic.Name,
                Description = roomSynoptic.Description,
                BackgroundColor = roomSynoptic.BackgroundColor,
                Width = roomSynoptic.Width,
                Height = roomSynoptic.Height,
                Nodes = roomSynoptic.Nodes,
                BackgroundImage = ToBackgroundImage(roomSynoptic.BackgroundImage)
            };
        }

        private BackgroundImageInfo ToBackgroundImageInfo(BackgroundImage img)
        {
            if (img == null)
            {
                return null;
            }

            var result = new BackgroundImageInfo
            {
                Width = (int)img.Width, Height = (int)img.Height,
                HorizontalOffset = (int)img.HorizontalOffset, VerticalOffset = (int)img.VerticalOffset
            };

            if (img.Data != null)
            {
                using (var m = new System.IO.MemoryStream(img.Data))
                {
                    // Every read of a synoptic that has image data uploads a new file under a
                    // fresh Guid id, so repeated GETs add a new stored file each time; nothing
                    // here deletes these files.
                    var file = _storage.Upload(Guid.NewGuid().ToString(), "temp_synoptic_background.png", m);
                    result.ResourceId = file.Id;
                }
            }

            return result;
        }
        
        private BackgroundImage ToBackgroundImage(BackgroundImageInfo img)
        {
            if (img == null)
            {
                return null;
            }

            var result = new BackgroundImage()
            {
                Width = img.Width, Height = img.Height, HorizontalOffset = img.HorizontalOffset,
                VerticalOffset = img.VerticalOffset
            };

            if (img.ResourceId != null)
            {
                using (var m = new System.IO.MemoryStream())
                {
                    // ResourceId must name a file already in the LiteStorage, such as one uploaded
                    // by ToBackgroundImageInfo; the image bytes are copied into the synoptic
                    // record itself.
                    _storage.Download(img.ResourceId, m);
                    result.Data = m.ToArray();
                }
            }

            return result;
        }
    }
}

namespace BelroVik.Synoptic.Models
{
    /// <summary>
    /// A value type for displaying information about
    /// synoptics available on the server.
    /// </summary>
    public class RoomSynopticInfo
    {
        /// <summary>
        /// The id of the RoomSynoptic.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The name of the RoomSynoptic.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The purpose of the RoomSynoptic.
        /// </summary>
        public string Description { get; set; }
    }

    /// <summary>
    /// A value type for RoomSynopticData, but including the Id
    /// of the RoomSynoptic.
    /// </summary>
    public class RoomSynopticDetails
    {
        /// <summary>
        /// The id of the RoomSynoptic.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The name of the RoomSynoptic.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The purpose of the RoomSynoptic.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The width in pixels of the created synoptic.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// The height in pixels of the created synoptic.
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// Each synoptic has a background color to contrast the nodes and
        /// other controls present in the display.
        /// Valid values include name values (such as yellow, red, green, blue), hex values (as defined on http://en.wikipedia.org/wiki/Web_colors, eg. #ff4aff for pink) and "transparent" is also a valid color.
        /// </summary>
        public string BackgroundColor { get; set; }

        /// <summary>
        /// Each synoptic may include a background image that is shown beneath all synoptic nodes.
        /// Use the synoptics/background service to upload a new background image.
        /// </summary>
        public BackgroundImageInfo BackgroundImage { get; set; }

        /// <summary>
        /// Synoptic nodes to display.
        /// </summary>
        public List<RoomSynopticNode> Nodes { get; set; }
    }
    
    /// <summary>
    /// A value type for inserting synoptics.
    /// </summary>
    public class RoomSynopticData
    {
        /// <summary>
        /// The name of the RoomSynoptic.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The purpose of the RoomSynoptic.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The width in pixels of the created synoptic.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// The height in pixels of the created synoptic.
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// Each synoptic has a background color to contrast the nodes and
        /// other controls present in the display.
        /// Valid values include name values (such as yellow, red, green, blue), hex values (as defined on http://en.wikipedia.org/wiki/Web_colors, eg. #ff4aff for pink) and "transparent" is also a valid color.
        /// </summary>
        public string BackgroundColor { get; set; }

        /// <summary>
        /// Each synoptic may include a background image that is shown beneath all synoptic nodes.
        /// Use the synoptics/background service to upload a new background image.
        /// </summary>
        public BackgroundImageInfo BackgroundImage { get; set; }

        /// <summary>
        /// Synoptic nodes to display.
        /// </summary>
        public List<RoomSynopticNode> Nodes { get; set; }
    }
}
