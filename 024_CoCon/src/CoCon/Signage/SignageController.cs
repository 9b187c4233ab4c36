namespace CoCon.Signage
{
    #region

    using System;
    using System.Globalization;
    using System.Net;
    using System.Web.Http;

    using SolnoRia.ClientFramework.Service;

    using Events;

    using Framework.Events.Application;
    using Framework.Legacy;

    using LiteDB;

    using Meeting.Events;

    using Microsoft.Web.Http;

    using Swashbuckle.Swagger.Annotations;

    using Models;

    #endregion

    /// <summary>
    /// Connector API, define all available signage actions.
    /// </summary>
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/signage/{room}")]
    [SwaggerResponse(HttpStatusCode.BadRequest, Description = "An invalid or missing input parameter will result in a bad request")]
    [SwaggerResponse(HttpStatusCode.MethodNotAllowed, Description = "Invalid license")]
    public class SignageController : ApiController
    {
        #region Fields

        /// <summary>
        /// The injected signage room repository.
        /// </summary>
        private readonly ILiteCollection<SignageRoom> _signageRoomRepository;

        /// <summary>
        /// The injected setting provider.
        /// </summary>
        private readonly ISettingsProvider _settingsProvider;

        ///<summary>
        /// The cocos service.
        ///</summary>
        private readonly ICoCoSService _coCoSService;

        /// <summary>
        /// The application event publisher.
        /// </summary>
        private readonly IApplicationEventPublisher _eventPublisher;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SignageController"/> class.
        /// </summary>
        /// <param name="signageRoomRepository">
        /// The injected signage room repository.
        /// </param>
        /// <param name="settingsProvider">
        /// The injected signage setting provider.
        /// </param>
        /// <param name="eventPublisher">
        /// The event Publisher.
        /// </param>
        /// <param name="coCosService">
        /// The inject cocos service.
        /// </param>
        public SignageController(
            ILiteCollection<SignageRoom> signageRoomRepository,
            ISettingsProvider settingsProvider,
            IApplicationEventPublisher eventPublisher,
            ICoCoSService coCosService)
        {
            this._signageRoomRepository = signageRoomRepository;
            this._settingsProvider = settingsProvider;
            this._eventPublisher = eventPublisher;
            this._coCoSService = coCosService;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns the meeting room signage state.
        /// </summary>
        /// <param name="room">
        /// The room.
        /// </param>
        /// <returns>
        /// The <see cref="SignageState"/>.
        /// </returns>
        [HttpGet]
        [Route("state")]
        public SignageState GetMeetingRoomSignageState(string room)
        {
            return this.GetSignageRoom(room).State;
        }

        /// <summary>
        /// Returns the meeting room signage synchronize document state.
        /// </summary>
        /// <param name="room">
        /// The room.
        /// </param>
        /// <returns>
        /// The synchronize document state.
        /// </returns>
        [HttpGet]
        [Route("synchronizeDocument")]
        public SignageSynchronizationEvent GetMeetingRoomSignageSynchronizeDocumentState(string room)
        {
            // The sync option is read from the service for the whole system. The room parameter is
            // not checked or used here.
            var responses = this._coCoSService.GetSignageSyncOption(new GetSignageSyncOptionRequest());
            if (responses.GetSignageSyncOptionResult == null)
            {
                // A null result means there is no sync state to report. The client gets null
                // rather than an empty event.
                return null;
            }

            return new SignageSynchronizationEvent()
            {
                Status = responses.isSynced,
                DocId = responses.GetSignageSyncOptionResult.DocId,
                Page = responses.GetSignageSyncOptionResult.Page,
                Scale = responses.GetSignageSyncOptionResult.Scale
            };
        }

        /// <summary>
        /// Returns the current state of the shared document on the signage.
        /// </summary>
        /// <param name="room">
        /// The room.
        /// </param>
        /// <returns>
        /// The <see cref="SignageSharedDocument"/>.
        /// </returns>
        [HttpGet]
        [Route("document")]
        public SignageSharedDocument GetSignageDocumentInfo(string room)
        {
            return this.GetSignageRoom(room).SharedDocument;
        }

        /// <summary>
        /// Returns the default signage language.
        /// </summary>
        /// <param name="room">
        /// The room.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        [HttpGet]
        [Route("language")]
        public string GetDefaultSignageLanguage(string room)
        {
            return this.GetSignageRoom(room).DefaultLanguage;
        }

        /// <summary>
        /// Changes the default signage language. This language can be overwritten by system events.
        /// </summary>
        /// <param name="room">
        /// The room.
        /// </param>
        /// <param name="lang">
        /// The language.
        /// </param>
        [HttpPut]
        [Route("language/{lang}")]
        public void ChangeDefaultSignageLanguage(string room, string lang)
        {
            var signageRoom = this.GetSignageRoom(room);
            // This is called only for its validation. An unknown culture name throws before
            // anything is stored or published.
            CultureInfo.GetCultureInfo(lang);
            signageRoom.DefaultLanguage = lang;
            this._signageRoomRepository.Update(signageRoom);

            // The event is published after the update, so listeners that read the room again see
            // the new language.
            this._eventPublisher.Publish(new DefaultSignageLanguageChanged()
            {
                RoomId = room,
                Language = lang
            });
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the signage room, if it does not exist the room is created.
        /// </summary>
        /// <param name="roomId">
        /// The room ID.
        /// </param>
        /// <returns>
        /// The <see cref="SignageRoom"/>.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// If the room can not be found.
        /// </exception>
        internal SignageRoom GetSignageRoom(string roomId)
        {
            // Only the room whose id matches the GUID setting exists. Any other id throws,
            // whatever is in the collection.
            if (roomId != this._settingsProvider.GetSetting("GUID"))
            {
                throw new ArgumentException("Room with id " + roomId + " not found");
            }

            var room = this._signageRoomRepository.FindOne(r => r.RoomId == roomId);

            if (room == null)
            {
                // A new room starts with no meeting and English (en-GB) until a language is set or
                // events move it on.
                room = new SignageRoom()
                           {
                               RoomId = roomId,
                               State = SignageState.NoMeeting,
                               DefaultLanguage = "en-GB"
                           };
                // The collection is emptied before the insert, so it holds at most the one current
                // room. This also removes rooms left over from an earlier GUID setting.
                this._signageRoomRepository.DeleteAll();
                this._signageRoomRepository.Insert(room);
            }

            return room;
        }

        #endregion
    }
}
