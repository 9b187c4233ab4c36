/*
 * Manages signage screen registration and each screen's session lifecycle over HTTP. Each
 * SignageScreen is kept in a LiteDB collection with at most one embedded SignageSession. A screen
 * can only be registered to the room whose id equals the "GUID" setting. A screen opens a session,
 * refreshes it with keep-alive PUTs and ends it with DELETE, and each change is written back to
 * the collection. Layout changes, session openings and session endings are announced through the
 * event publisher. Opening a session is limited by a licensed count of running sessions, and it
 * records whether the "Advanced Timer" license module is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using LiteDB;
using CoCon.Framework.Events.Application;
using CoCon.Signage.Events;
using CoCon.Signage.Models;
using SolnoRia.ClientFramework.Service;
using CoCon.Framework.Legacy;
using Microsoft.Web.Http;
using Swashbuckle.Swagger.Annotations;

namespace CoCon.Signage
{
    /// <summary>
    /// Represents a HTTP API for the management of screens in the CoCon Signage extension module.
    /// </summary>
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/signage/screens")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    [SwaggerResponse(HttpStatusCode.MethodNotAllowed, Description = "Invalid license")]
    public class SignageScreensController : ApiController
    {
        private readonly ILiteCollection<SignageScreen> _signageScreenRepository;
        private readonly SignageController _signageController;
        private readonly ISettingsProvider _settingsProvider;
        private readonly ICoCoSService _coCoSService;
        private readonly IApplicationEventPublisher _eventPublisher;

        public SignageScreensController(
            ILiteCollection<SignageScreen> signageScreenRepository,
            SignageController signageController,
            ISettingsProvider settingsProvider,
            ICoCoSService coCoSService,
            IApplicationEventPublisher eventPublisher)
        {
            _signageScreenRepository = signageScreenRepository;
            _signageController = signageController;
            _settingsProvider = settingsProvider;
            _coCoSService = coCoSService;
            _eventPublisher = eventPublisher;
        }

        /// <summary>
        /// Returns a list of registered signage screens.
        /// </summary>
        [Route("")]
        [HttpGet]
        public List<SignageScreen> GetRegisteredScreens(string room)
        {
            // Matches RoomId exactly; an unknown room gives an empty list.
            return _signageScreenRepository.Find(s => s.RoomId == room).ToList();
        }

        /// <summary>
        /// Returns the signage screen with the specified ID.
        /// </summary>
        [Route("{id}")]
        [HttpGet]
        public SignageScreen GetSignageScreen(string id)
        {
            // LiteDB's FindById returns null when no screen has this id.
            return _signageScreenRepository.FindById(id);
        }

        /// <summary>
        /// Returns the IP address of the calling signage screen.
        /// </summary>
        [Route("ip")]
        [HttpGet]
        public string GetScreenIpAddress()
        {
            // The OWIN remote address is the address of the directly connected peer, so a screen
            // can learn its own address and pass it back as the ip argument of OpenSession.
            return Request.GetOwinContext().Request.RemoteIpAddress;
        }

        /// <summary>
        /// Registers a new signage screen.
        /// </summary>
        [Route("")]
        [HttpPost]
        public SignageScreen RegisterScreen(SignageScreenRegistrationRequest request)
        {
            // Throws before anything is stored if the room id differs from the configured "GUID"
            // setting.
            ValidateRoom(request.RoomId);

            // The new screen starts with no layout and no session. Insert returns the stored id,
            // which is then used to read the document back.
            var id = _signageScreenRepository.Insert(new SignageScreen
            {
                Id = Guid.NewGuid().ToString(),
                RoomId = request.RoomId,
                Name = request.Name,
                Orientation = request.Orientation
            });

            // Re-reads the screen so the response reflects what was actually persisted.
            return GetSignageScreen(id);
        }

        /// <summary>
        /// Renames a signage screen.
        /// </summary>
        [Route("{id}/name/{name}")]
        [HttpPut]
        public void RenameScreen(string id, string name)
        {
            var screen = _signageScreenRepository.FindById(id);
            screen.Name = name;

            // Update(id, screen) replaces the whole stored document under that id.
            _signageScreenRepository.Update(id, screen);
        }

        /// <summary>
        /// Assigns a layout to a signage screen.
        /// </summary>
        [Route("{id}/layout/{layoutId}")]
        [HttpPut]
        public void AssignLayoutToScreen(string id, string layoutId)
        {
            var screen = _signageScreenRepository.FindById(id);
            screen.SignageLayoutId = layoutId;

            _signageScreenRepository.Update(id, screen);
            // Published after the stored layout changes, so listeners that read the screen see the
            // new layout id.
            _eventPublisher.Publish(new SignageScreenLayoutChanged { ScreenId = id, LayoutId = layoutId });
        }

        /// <summary>
        /// Opens a new session for a signage screen.
        /// </summary>
        [Route("{id}/session")]
        [HttpPost]
        public SignageSession OpenSession(string id, string ip, string language)
        {
            // The license limit is checked first, so a full license rejects the call before the
            // screen is even looked up.
            ValidateNumberOfOpenSessions();

            var screen = _signageScreenRepository.FindById(id);

            // Only a Running session blocks reopening; an Ended session is simply replaced.
            if (screen != null && screen.Session != null && screen.Session.State == ScreenSessionState.Running)
            {
                throw new ApplicationException("There is still an open session");
            }

            if (string.IsNullOrEmpty(language))
            {
                // With no language given, the room's default language is used.
                language = _signageController.GetSignageRoom(screen.RoomId).DefaultLanguage;
            }

            // Overwrites any previous session. EndedByManager starts as null and LastCheckTime as
            // the local time now.
            screen.Session = new SignageSession
            {
                Id = Guid.NewGuid().ToString(),
                ClientIpAddress = ip,
                Language = language,
                State = ScreenSessionState.Running,
                EndedByManager = null,
                LastCheckTime = DateTime.Now,
                AdvancedTimerLiscence = ValidateAdvanceTimerLicense()
            };

            // Update(screen) matches on the screen's own Id and returns false when no document was
            // replaced.
            if (!_signageScreenRepository.Update(screen))
            {
                throw new ApplicationException("Failed to open session");
            }

            // The event is sent only after the new session is stored.
            _eventPublisher.Publish(new SignageScreenSessionOpened
            {
                ScreenId = id,
                SessionId = screen.Session.Id,
                ClientIpAddress = screen.Session.ClientIpAddress
            });

            // Only one session per client IP is allowed.
            // If the user forcefully closed the session on the signage screen,
            // this will fix it by automatically reopening it on client-side.
            var lastOpenedSessionManually = GetRegisteredScreens(screen.RoomId).FirstOrDefault(t => 
                t.Id != id &&
                t.Session != null &&
                t.Session.ClientIpAddress == ip &&
                t.Session.State == ScreenSessionState.Ended &&
                t.Session.EndedByManager.GetValueOrDefault());

            // Only the first match is changed. Its session stays Ended; only EndedByManager flips
            // from true to false, and no event is published for this.
            if (lastOpenedSessionManually != null)
            {
                lastOpenedSessionManually.Session.EndedByManager = false;
                _signageScreenRepository.Update(lastOpenedSessionManually);
            }

            // The client keeps this session's Id for its keep-alive and close calls.
            return screen.Session;
        }

        /// <summary>
        /// Keeps a session on a signage screen alive.
        /// </summary>
        [Route("{id}/session/{sessionId}")]
        [HttpPut]
        public void KeepSessionAlive(string id, string sessionId)
        {
            var screen = _signageScreenRepository.FindById(id);

            // && binds tighter than ||, so this reads (session present and Ended) or id mismatch.
            // Example: stored session "a" Running, call with "b" → throws; stored "a" Ended, call
            // with "a" → throws.
            if (screen.Session != null && screen.Session.State == ScreenSessionState.Ended || screen.Session.Id != sessionId)
            {
                throw new ArgumentException("Invalid session id passed");
            }

            // Only LastCheckTime changes; the session state is left as it is.
            screen.Session.LastCheckTime = DateTime.Now;

            if (!_signageScreenRepository.Update(screen))
            {
                throw new ApplicationException("Failed to update session");
            }
        }

        /// <summary>
        /// Closes the session on a signage screen.
        /// </summary>
        [Route("{id}/session/{sessionId}")]
        [HttpDelete]
        public void CloseSession(string id, string sessionId, bool endedByManager)
        {
            var screen = _signageScreenRepository.FindById(id);

            // When the screen is missing, has no session, is already Ended or has another session
            // id, nothing happens, so a repeated DELETE does nothing.
            if (screen != null && screen.Session != null && screen.Session.State != ScreenSessionState.Ended && screen.Session.Id == sessionId)
            {
                screen.Session.State = ScreenSessionState.Ended;
                // A true value here is what OpenSession later looks for when it resets another
                // screen's flag for the same IP.
                screen.Session.EndedByManager = endedByManager ? true : false;

                if (!_signageScreenRepository.Update(screen))
                {
                    throw new ApplicationException("Failed to close session");
                }

                // Published only when the session actually moved to Ended.
                _eventPublisher.Publish(new SignageScreenSessionEnded
                {
                    ScreenId = id,
                    SessionId = sessionId,
                    EndedByManager = screen.Session.EndedByManager
                });
            }
        }

        /// <summary>
        /// Removes a registered signage screen.
        /// </summary>
        [Route("{id}")]
        [HttpDelete]
        public void UnregisterScreen(string id)
        {
            // Delete returns false when no screen has this id, which becomes an
            // ApplicationException. The embedded session is removed with the screen, and no event
            // is sent.
            if (!_signageScreenRepository.Delete(id))
            {
                throw new ApplicationException("Failed to unregister signage screen");
            }
        }

        private void ValidateRoom(string id)
        {
            // Exactly one room id is accepted: the value of the "GUID" setting.
            if (id != _settingsProvider.GetSetting("GUID"))
            {
                throw new ArgumentException("Room with id " + id + " not found");
            }
        }

        private void ValidateNumberOfOpenSessions()
        {
            // Counts stored Running sessions on all screens in all rooms; LastCheckTime is not
            // considered, so a session counts until it is closed.
            var openSessions = _signageScreenRepository.Count(s => s.Session != null && s.Session.State == ScreenSessionState.Running);

            // Stays 0 when the license lookup is not Ok, and then 0 >= 0 rejects every open.
            var numberOfAllowedSessions = 0;
            var result = _coCoSService.GetLicenseModule("SignageApplication");
            if (result.State == SolnoRia.ProcessorState.Ok)
            {
                try
                {
                    // Example: "NumberAllowed" = "3" with 3 running sessions → rejected; with 2
                    // running → allowed.
                    numberOfAllowedSessions = int.Parse(result.Item.parameters["NumberAllowed"]);
                }
                catch (FormatException)
                {
                    // A non-numeric value falls back to one allowed session.
                    numberOfAllowedSessions = 1;
                }
                catch (Exception)
                {
                    // Any other failure, such as an out-of-range number that makes int.Parse throw
                    // OverflowException, is reported as an invalid license file.
                    throw new ApplicationException("Invalid license file");
                }
            }

            if (openSessions >= numberOfAllowedSessions)
            {
                throw new ApplicationException("Maximum number of open sessions reached");
            }
        }

        private bool ValidateAdvanceTimerLicense()
        {
            // The result is stored on the new session as AdvancedTimerLiscence.
            var result = _coCoSService.GetLicenseModule("Advanced Timer");

            // get the alternative timer controls: Estimate time or discussion time.
            // If the module has an issue, return false to the timer control. So, Clock time is used.
            var isEnabled = result.State == SolnoRia.ProcessorState.Ok &&
                    result.Item.enabled;
            return isEnabled;
        }
    }
}
