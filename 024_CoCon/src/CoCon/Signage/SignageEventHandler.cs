namespace CoCon.Signage
{
    #region

    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Autofac;

    using Common.Logging;

    using SolnoRia.ClientFramework.Service;

    using Meeting;
    using Meeting.Agenda;
    using Meeting.Delegates;
    using Meeting.Events;
    using Meeting.Models;

    using Voting;
    using Voting.Events;
    using Voting.Models;
    using Events;

    using LiteDB;

    using Framework.Events.Application;
    using Framework.Legacy;

    using System.IO;
    using Models;

    #endregion

    /// <summary>
    /// Signage event handler class, that reacts on internal events. It is connected to <see cref="SignageController"/>.
    /// </summary>
    public class SignageEventHandler : ApplicationEventHandler,
                                       IApplicationEventCancellationHandler<MeetingStateChanged>,
                                       IApplicationEventCancellationHandler<MeetingAgendaItemStateChanged>,
                                       IApplicationEventCancellationHandler<VotingSessionStateChanged>,
                                       IApplicationEventCancellationHandler<DelegateInfoUpdated>,
                                       IApplicationEventCancellationHandler<MeetingParticipantsChanged>,
                                       IApplicationEventCancellationHandler<DocumentsUpdated>
    {
        #region Fields

        /// <summary>
        /// The signage controller.
        /// </summary>
        private readonly SignageController _signageController;

        /// <summary>
        /// The injected signage room repository.
        /// </summary>
        private readonly ILiteCollection<SignageRoom> _signageRoomRepository;

        /// <summary>
        /// The application event publisher.
        /// </summary>
        private readonly IApplicationEventPublisher _eventPublisher;

        /// <summary>
        /// The setting provider.
        /// </summary>
        private readonly ISettingsProvider _settingsProvider;

        /// <summary>
        /// The injected autofac container.
        /// </summary>
        private readonly IContainer _container;

        /// <summary>
        /// The injected LiteDB resource storage repository.
        /// </summary>
        private readonly ILiteStorage<string> _storage;

        /// <summary>
        /// The log service.
        /// </summary>
        private readonly ILog _log;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SignageEventHandler"/> class.
        /// </summary>
        /// <param name="signageController">
        /// The signage controller.
        /// </param>
        /// <param name="settingsProvider">
        /// The setting provider.
        /// </param>
        /// <param name="signageRoomRepository">
        /// The signage room repository.
        /// </param>
        /// <param name="eventPublisher">
        /// The application event publisher.
        /// </param>
        /// <param name="container">
        /// The injected autofac container.
        /// </param>
        /// <param name="storage">
        /// The injected LiteDb resource storage repository.
        /// </param>
        /// <param name="log">
        /// The log service.
        /// </param>
        public SignageEventHandler(SignageController signageController, ISettingsProvider settingsProvider, ILiteCollection<SignageRoom> signageRoomRepository, IApplicationEventPublisher eventPublisher, IContainer container, ILiteStorage<string> storage, ILog log)
        {
            this._signageController = signageController;
            this._signageRoomRepository = signageRoomRepository;
            this._eventPublisher = eventPublisher;
            this._settingsProvider = settingsProvider;
            this._container = container;
            this._storage = storage;
            this._log = log;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Subscribes to all event messages required.
        /// </summary>
        public override void Subscribe()
        {
            this._eventPublisher.Subscribe<MeetingStateChanged>(this.Handle);
            this._eventPublisher.Subscribe<MeetingAgendaItemStateChanged>(this.Handle);
            this._eventPublisher.Subscribe<VotingSessionStateChanged>(this.Handle);
            this._eventPublisher.Subscribe<DelegateInfoUpdated>(this.Handle);
            this._eventPublisher.Subscribe<MeetingParticipantsChanged>(this.Handle);
            this._eventPublisher.Subscribe<DocumentsUpdated>(this.Handle);
        }


        /// <summary>
        /// Handler for changed meeting state.
        /// </summary>
        /// <param name="message">
        /// The <see cref="MeetingStateChanged"/> message.
        /// </param>
        /// <param name="token">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public async Task Handle(MeetingStateChanged message, CancellationToken token)
        {
            // DELEGATE PICTURE [START]
            using (var scope = this._container.BeginLifetimeScope())
            {
                var coConService = scope.Resolve<ICoCoSService>();
                // Room state and delegate pictures follow meeting events only while the ERS
                // connection is up. Otherwise the event is ignored and the room is left unchanged.
                var isErsConnection = coConService.GetConnectionStates().IsErsConnection;
                if (isErsConnection)
                {
                    var room = this.GetSignageRoom();

                    switch (message.State)
                    {
                        case MeetingState.Prepared:
                            room.State = SignageState.MeetingPrepared;
                            break;

                        case MeetingState.Running:
                            // When a paused meeting resumes, it goes straight back to running.
                            // Uploading again would store a second copy of every picture, because
                            // the upload never checks for existing files.
                            if (room.State != SignageState.MeetingPaused)
                            {
                                // Upload of the delegate pictures. 
                                // This should only be done, if the meeting is not on a pause, to avoid the duplicate upload of the pictures. 
                                await this.UploadMeetingDelegatePictureData(message.MeetingId);
                            }
                            
                            room.State = SignageState.MeetingRunning;
                            break;

                        case MeetingState.Paused:
                            room.State = SignageState.MeetingPaused;
                            break;

                        // Once a meeting finishes, all files named delegate_ are removed, so the
                        // next meeting starts with no pictures.
                        case MeetingState.Ended:
                            room.State = SignageState.MeetingEnded;

                            // Remove of the delegate pictures.
                            await this.ClearMeetingDelegatePictureData();
                            break;
                    }

                    
                    // The room is saved and the event published for every meeting state, even ones
                    // not in the switch, which keep their current state.
                    await this.UpdateSignageRoom(room);
                }
            }
            // DELEGATE PICTURE [END]
        }

        /// <summary>
        /// Handler for changed agenda item state.
        /// </summary>
        /// <param name="message">
        /// The <see cref="MeetingAgendaItemStateChanged"/> message.
        /// </param>
        /// <param name="token">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public async Task Handle(MeetingAgendaItemStateChanged message, CancellationToken token)
        {
            var room = this.GetSignageRoom();

            // Agenda states not listed keep the current state, but the room is still saved and the
            // event still published.
            switch (message.State)
            {
                case AgendaItemState.Active:
                    room.State = SignageState.MeetingRunningActiveAgendaItem;
                    break;

                case AgendaItemState.Completed:
                    room.State = SignageState.MeetingRunning;
                    break;
            }

            await this.UpdateSignageRoom(room);

        }

        /// <summary>
        /// Handler for changed session states.
        /// </summary>
        /// <param name="message">
        /// The <see cref="VotingSessionStateChanged"/> message.
        /// </param>
        /// <param name="token">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public async Task Handle(VotingSessionStateChanged message, CancellationToken token)
        {
            using (var scope = this._container.BeginLifetimeScope())
            {
                var votingsessions = scope.Resolve<VotingSessionsController>();
                
                // The state comes from the current session details rather than the message, so an
                // event that arrives late still reflects the latest state.
                var session = votingsessions.GetVotingSessionDetails(message.VotingSessionId);
                if (session != null)
                {
                    var room = this.GetSignageRoom();

                    // Scheduled and Running both show as voting ongoing. Both clear states go back
                    // to running.
                    switch (session.State.State)
                    {
                        case VotingSessionState.Scheduled:
                            room.State = SignageState.MeetingRunningVotingOngoing;
                            break;

                        case VotingSessionState.Running:
                            room.State = SignageState.MeetingRunningVotingOngoing;
                            break;

                        case VotingSessionState.Ended:
                            room.State = SignageState.MeetingRunningVotingEnded;
                            break;

                        case VotingSessionState.SessionCleared:
                            room.State = SignageState.MeetingRunning;
                            break;

                        case VotingSessionState.VotingCleared:
                            room.State = SignageState.MeetingRunning;
                            break;
                    }

                    await this.UpdateSignageRoom(room);
                }
            }
        }

        /// <summary>
        /// Handler for changed meeting participants.
        /// </summary>
        /// <param name="message">
        /// The <see cref="MeetingParticipantsChanged"/> message.
        /// </param>
        /// <param name="token">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public async Task Handle(MeetingParticipantsChanged message, CancellationToken token)
        {
            var room = this.GetSignageRoom();

            // Pictures are synced only while a meeting is running or paused, because the finish
            // handler deletes them anyway.
            if (room.State == SignageState.MeetingRunning || room.State == SignageState.MeetingPaused
                || room.State == SignageState.MeetingRunningActiveAgendaItem
                || room.State == SignageState.MeetingRunningVotingOngoing
                || room.State == SignageState.MeetingRunningVotingEnded)
            {
                // The list of stored files is read once, before the loop. Files uploaded in this
                // pass are not in it.
                var picturesData = this._storage.FindAll().ToList();

                await Task.Run(() =>
                {
                    using (var scope = this._container.BeginLifetimeScope())
                    {
                        var coConService = scope.Resolve<ICoCoSService>();
                        
                        // MeetingId must be an integer string, or int.Parse throws before any work
                        // is done.
                        var meetingDelegaetsPictureData = coConService.GetMeetingDelegatesPictureData(int.Parse(message.MeetingId));
                        if (meetingDelegaetsPictureData != null)
                        {
                            foreach (var data in meetingDelegaetsPictureData)
                            {
                                // Only delegates with a non-empty picture and no stored delegate_
                                // file are added. Substring(9) skips the "delegate_" prefix, so
                                // "delegate_42" matches user 42.
                                if (data.User?.PictureData != null && data.User.PictureData.Data.Length > 0 && picturesData.FirstOrDefault(t => t.Filename.StartsWith("delegate_") && t.Filename.Substring(9) == data.User.Id.ToString()) == null)
                                {
                                    var fileId = Guid.NewGuid().ToString();
                                    using (Stream stream = new MemoryStream(data.User.PictureData.Data))
                                    {
                                        this._storage.Upload(fileId, $"delegate_{data.User.Id}", stream);
                                    }

                                    this._eventPublisher.Publish(new DelegatePictureUpdated()
                                    {
                                        DelegateId = data.User.Id.ToString(),
                                        DelegatePictureSourceId = fileId
                                    });
                                }
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Handler for updated delegate info.
        /// </summary>
        /// <param name="message">
        /// The <see cref="DelegateInfoUpdated"/> message.
        /// </param>
        /// <param name="token">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public async Task Handle(DelegateInfoUpdated message, CancellationToken token)
        {
            var room = this.GetSignageRoom();

            if (room.State == SignageState.MeetingRunning || room.State == SignageState.MeetingPaused
                || room.State == SignageState.MeetingRunningActiveAgendaItem
                || room.State == SignageState.MeetingRunningVotingOngoing
                || room.State == SignageState.MeetingRunningVotingEnded)
            {
                var picturesData = this._storage.FindAll().ToList();

                await Task.Run(() =>
                {
                    using (var scope = this._container.BeginLifetimeScope())
                    {
                        var coConService = scope.Resolve<ICoCoSService>();

                        // The whole meeting list is fetched, and then the one delegate is picked
                        // from it by DelegateId.
                        var meetingDelegaetsPictureData = coConService.GetMeetingDelegatesPictureData(int.Parse(message.MeetingId));
                        if (meetingDelegaetsPictureData != null)
                        {
                            var meetingDelegaetPictureData =
                                meetingDelegaetsPictureData.FirstOrDefault(t => t.User != null && t.User.Id == int.Parse(message.DelegateId));
                            if (meetingDelegaetPictureData == null)
                            {
                                return;
                            }

                            if (meetingDelegaetPictureData.User == null)
                            {
                                return;
                            }

                            // Delegate has no picture data.
                            if (meetingDelegaetPictureData.User.PictureData == null || meetingDelegaetPictureData.User.PictureData.Data.Length == 0)
                            {
                                // Searches for picture data beloning from the delegate.
                                // If a delegate picture is found. Deleta it.
                                var delegatePictureData = picturesData.FirstOrDefault(t => t.Filename.StartsWith("delegate_") && t.Filename.Substring(9) == meetingDelegaetPictureData.User.Id.ToString());
                                if (delegatePictureData != null)
                                {
                                    this._storage.Delete(delegatePictureData.Id);
                                }

                                this._eventPublisher.Publish(new DelegatePictureUpdated()
                                {
                                    DelegateId = meetingDelegaetPictureData.UserId.ToString(),
                                    DelegatePictureSourceId =  string.Empty
                                });

                                return;
                            }
                            else // Delegate has picture data. Find an replace the data or if not available insert the data.
                            {
                                // Searches for picture data beloning from the delegate.
                                // If a delegate picture is found. Deleta it.
                                var delegatePictureData = picturesData.FirstOrDefault(t => t.Filename.StartsWith("delegate_") && t.Filename.Substring(9) == meetingDelegaetPictureData.User.Id.ToString());
                                // The old file is deleted before the new one is uploaded, so each
                                // delegate keeps only one delegate_ file.
                                if (delegatePictureData != null)
                                {
                                    this._storage.Delete(delegatePictureData.Id);
                                }

                                // Create a new picture data file.
                                var fileId = Guid.NewGuid().ToString();
                                using (Stream stream = new MemoryStream(meetingDelegaetPictureData.User.PictureData.Data))
                                {
                                    this._storage.Upload(fileId, $"delegate_{meetingDelegaetPictureData.User.Id}", stream);
                                }

                                // The new storage id is published so screens can load the replaced
                                // picture.
                                this._eventPublisher.Publish(new DelegatePictureUpdated()
                                {
                                    DelegateId = meetingDelegaetPictureData.UserId.ToString(),
                                    DelegatePictureSourceId = fileId
                                });
                            }
                        }
                    }
                });
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the signage room object.
        /// </summary>
        /// <returns><see cref="SignageRoom"/></returns>
        private SignageRoom GetSignageRoom()
        {
            // The GUID setting is the only room id that the controller accepts.
            return this._signageController.GetSignageRoom(this._settingsProvider.GetSetting("GUID"));
        }


        /// <summary>
        /// Uploads the meetings delegates picture data to the resource storage.
        /// </summary>
        /// <param name="meetingId">
        /// The meeting id.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        private async Task UploadMeetingDelegatePictureData(string meetingId)
        {
            using (var scope = this._container.BeginLifetimeScope())
            {
                var coConService = scope.Resolve<ICoCoSService>();

                var meeting = await coConService.GetMeetingFromCoconServiceAsync(int.Parse(meetingId));
                if (meeting != null)
                {
                    foreach(var meetingUser in meeting.MeetingUsers)
                    {
                        var pictureData = await coConService.GetDelegatePictureAsync(meetingUser.UserId);
                        // Delegates with a null or empty picture are skipped. There is no check
                        // for an existing file, so calling this twice stores duplicates.
                        if (pictureData?.Data?.Length > 0)
                        {
                            using (Stream stream = new MemoryStream(pictureData.Data))
                            {
                                this._storage.Upload(Guid.NewGuid().ToString(), $"delegate_{meetingUser.UserId}", stream);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the meetings delegates picture data from the resource storage.
        /// </summary>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        private async Task ClearMeetingDelegatePictureData()
        {
            await Task.Run(() =>
            {
                // Files are chosen by name prefix, so other stored files such as documents and
                // icons are kept.
                var pictureIds = this._storage.FindAll().Where(x => x.Filename.StartsWith("delegate_")).ToList();
                foreach (var pictureId in pictureIds)
                {
                    this._storage.Delete(pictureId.Id);
                }
            });
        }

        /// <summary>
        /// Updates the signage room state and sends an event informing about the change.
        /// </summary>
        /// <param name="room">
        /// The signage room.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        private async Task UpdateSignageRoom(SignageRoom room)
        {
            // Every state change is saved first and then announced with the room id and the new
            // state.
            this._signageRoomRepository.Update(room);
            await this._eventPublisher.Publish(new SignageStateChanged()
            {
                RoomId = room.RoomId,
                NewState = room.State
            });
        }

        /// <summary>
        /// Handler for updated meeting documents.
        /// </summary>
        /// <param name="documentsUpdated">
        /// The <see cref="DocumentsUpdated"/> message.
        /// </param>
        /// <param name="token">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public async Task Handle(DocumentsUpdated documentsUpdated, CancellationToken token)
        {
            try
            {
                using (var scope = this._container.BeginLifetimeScope())
                {
                    var coCoSService = scope.Resolve<ICoCoSService>();
                    foreach (MeetingDocument document in documentsUpdated.Documents)
                    {
                        // The storage id is the resource id without its extension. For example,
                        // "abc.pdf" is stored as "abc".
                        string resourceId = Path.GetFileNameWithoutExtension(document.ResourceId);
                        var liteFile = this._storage.FindById(resourceId);
                        // A document is fetched only if it is missing or was stored empty. An
                        // existing file with content is never replaced.
                        if (liteFile == null || liteFile.Length == 0)
                        {
                            var resource = await coCoSService.GetFileAsync(document.ResourceId);

                            if (resource == null || resource.Length == 0)
                            {
                                // A missing or empty download is logged and skipped, so the other
                                // documents are still stored.
                                this._log.Warn($"Failed to save file: {document.ResourceId} with name: {document.Name}");
                            }
                            else
                            {
                                using (var stream = new MemoryStream(resource))
                                {
                                    liteFile = this._storage.Upload(resourceId, document.Name, stream);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure stops the documents that remain. They are tried again on the
                // next DocumentsUpdated event.
                this._log.Error(ex.Message, ex);
            }
        }

        #endregion

    }

}
