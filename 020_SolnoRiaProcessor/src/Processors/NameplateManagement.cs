/*
 * Sends front and back nameplate bitmaps to the seat nameplate units through the INameplateControl
 * interface on the dealer's NotifyToSystem. For each seat it uses the meeting user's bitmaps, or
 * the room's default bitmap loaded from the database. The same class saves and deletes that room
 * default, and publishes delegate nameplates through the remote meetings API. An instance
 * subscribes to MeetingStateChanged when it is built, and Handle keeps _canNameplateEnabled in
 * step with the current meeting. UpdateNameplateOfSeat and both publish methods do nothing while
 * that flag is false. Per-seat sends pause for DataIntervalTime milliseconds, so a room-wide send
 * blocks its caller for roughly seats × interval.
 */
using System;
using System.Linq;

using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.ProcessorToSystem;
using SolnoRia.Processor.Meetings.Domain;

using CoConServiceApiClient.Api;


namespace SolnoRia.Processor.Processors
{
    using global::Caliburn.Micro;

    using SolnoRia.Processor.Caliburn.Micro;
    using SolnoRia.Processor.DataModels.Microphone;
    using SolnoRia.Processor.InternalEventShared.MeetingEvents;
    using SolnoRia.Processor.Meetings.Specifications;
    using SolnoRia.ClientFramework.Services.Discussion;

    using NLog;

    /// <summary>
    /// Until the first Prepared or Running event reaches Handle, _canNameplateEnabled is false, so
    /// seat updates and publishing are skipped from construction onward.
    /// </summary>
    public class NameplateManagement : IHandle<MeetingStateChanged>
    {
        /// <summary>
        /// Passed as the show-both-sides argument to SetNameplateBitmaps and
        /// SetAllNameplateBitmaps. It is readonly and always false here.
        /// </summary>
        private readonly bool SHOW_BOTH_SIDE_OF_NAMEPLATE = false;
        /// <summary>
        /// Passed to SetEmptyNameplate and SetAllEmptyNameplate whenever a seat or the room has no
        /// bitmap to show.
        /// </summary>
        readonly bool SHOW_BLACK_OF_EMPTY_NAMEPLATE = true;

        /// <summary>
        /// Pause in milliseconds used when the DataIntervalTime setting is missing or not an
        /// integer.
        /// </summary>
        private const int DEFAULT_DATA_INTERVAL_TIME = 100;
        
        private readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Resolved from SettingsHelper on every access, so setting changes on the config server
        /// are picked up without a restart.
        /// </summary>
        public SettingsHelper Configurator => SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);

        /// <summary>
        /// Read from the config server on every access. A missing setting is written back as "100"
        /// and 100 is returned. A value such as "abc" returns 100 without being written. "0" or
        /// "-5" parse and are returned, and SendNameplateData treats them as no pause.
        /// </summary>
        public int DataIntervalTime
        {
            get
            {
                int dataIntervalTime = DEFAULT_DATA_INTERVAL_TIME;

                string configValue = Configurator.GetSetting("DataIntervalTime");

                if (configValue == null)
                {
                    Configurator.ChangeSetting("DataIntervalTime", dataIntervalTime.ToString());
                    return dataIntervalTime;
                }

                // A failed TryParse sets dataIntervalTime to 0, which is why the fallback below
                // returns the constant instead of the variable.
                if (int.TryParse(configValue, out dataIntervalTime))
                {
                    return dataIntervalTime;
                }
                
                return DEFAULT_DATA_INTERVAL_TIME;
            }
        }

        /// <summary>
        /// Shared conference state; ActiveRoom, ActiveMeetingId, PreparedMeetingId and the dealer
        /// are all read through it.
        /// </summary>
        private ConferenceData Data => ConferenceData.Instance;

        public NameplateManagement()
        {
            // 订阅会议状态变化，以打开/关闭实时上墙功能
            EventAggregatorUtility.GetInstance().Subscribe(this);
        }

        /// <summary>
        /// Covers every nameplate-capable seat of the active login data. It does not check
        /// _canNameplateEnabled or meeting.NameplateEnabled. Each seat gets its user's bitmaps, or
        /// the default or an empty plate when no user sits there. With 20 seats and the default 100
        /// ms interval, the loop blocks for about 2 seconds.
        /// </summary>
        public void SendNameplatesOf(Meeting meeting)
        {
            // Loaded once and reused for every seat. It is null when the room has no default or
            // loading failed.
            var defaultBytes = GetDefaultNameplateData();

            foreach (var seat in Data.Dealer.LoginData.SeatsInActiveMeeting.Where(s => s.Capabilities.Contains(ServerShared.Room.SeatCapability.Nameplate)))
            {
                var meetingUser = Data.Meetings.GetMeetingUserFromSeat(seat.Id, meeting.Id);

                if (meetingUser == null)
                {
                    // In IC authentication mode, a seat with no meeting user is skipped entirely,
                    // so it keeps whatever it showed before.
                    if (meeting.MeetingAuthenticationMod != (int)MeetingAuthenticationMod.IC)
                    {
                        if (defaultBytes != null)
                        {
                            SendNameplateData(seat, defaultBytes, defaultBytes, false);
                        }
                        else
                        {
                            SetEmptyNameplate(seat);
                        }
                    }

                    continue;
                }

                // Null when the user is not found or the load throws; both sides then fall back to
                // the default.
                var meetingUserWithNameplateData = GetUserWithNameplateData(meetingUser.UserId);

                // 使用user的NameplateBitmap，没有时使用默认Nameplate
                byte[] frontData = meetingUserWithNameplateData?.GetNameplateDataOf(meeting.FrontBitmap) ?? defaultBytes;
                
                // Front and back fall back independently. A user with a front bitmap but no back
                // bitmap gets the default only on the back. If both end up null, SendNameplateData
                // blanks the seat.
                byte[] backData = meetingUserWithNameplateData?.GetNameplateDataOf(meeting.BackBitmap) ?? defaultBytes;

                // Every send here passes false for immediate drawing. The single
                // ShowNameplateForRoom call after the loop displays them for the whole room.
                SendNameplateData(seat, frontData, backData, false);
            }
            
            ((INameplateControl)Data.Dealer.NotifyToSystem).ShowNameplateForRoom();
        }

        // 暂不允许自动登入，因此LoginData.SeatsInActiveMeeting 的成员必定有 NameplateDeviceId
        void SetEmptyNameplate(MeetingSeat seat)
        {
            // Seats without the nameplate capability are never sent anything.
            if (!seat.CanNameplateCapability)
            {
                return;
            }

            ((INameplateControl)Data.Dealer.NotifyToSystem).SetEmptyNameplate(seat.NameplateUnitId, this.SHOW_BLACK_OF_EMPTY_NAMEPLATE);
        }

        /// <summary>
        /// Room-wide counterpart of SendNameplatesOf with no per-seat loop or pause. With a default
        /// bitmap, all plates get it on both sides and the room is shown. Without one, all plates
        /// are set empty.
        /// </summary>
        public void ClearRoomNameplate()
        {
            var defaultData = GetDefaultNameplateData();

            if (defaultData != null)
            {
                ((INameplateControl)Data.Dealer.NotifyToSystem).SetAllNameplateBitmaps(false, this.SHOW_BOTH_SIDE_OF_NAMEPLATE, defaultData, defaultData);
                ((INameplateControl)Data.Dealer.NotifyToSystem).ShowNameplateForRoom();
                // Returning here keeps SetAllEmptyNameplate from overriding the default just sent.
                return;
            }

            ((INameplateControl)Data.Dealer.NotifyToSystem).SetAllEmptyNameplate(this.SHOW_BLACK_OF_EMPTY_NAMEPLATE);
        }

        // 暂不允许自动登入，因此seat.NameplateDeviceId肯定是不为空的
        public void UpdateNameplateOfSeat(MeetingSeat seat, int userId)
        {
            // This flag reflects the last MeetingStateChanged event, while the NameplateEnabled
            // check below reads the stored meeting at call time; both must allow the update.
            if (!_canNameplateEnabled)
            {
                return;
            }

            if (!seat.CanNameplateCapability)
            {
                return;
            }

            // While a meeting is only prepared, its prepared id is used; in any other conference
            // state the active meeting id is used.
            var meetingId = Data.ConferenceState == ConferenceStatus.MeetingPrepared
                                        ? Data.PreparedMeetingId
                                        : Data.ActiveMeetingId;
            
            var meeting = Data.Meetings.GetBasicMeeting(meetingId);
            if (meeting == null)
            {
                return;
            }
            if (!meeting.NameplateEnabled)
            {
                return;
            }

            var defaultBytes = GetDefaultNameplateData();

            var userWithNameplateData = GetUserWithNameplateData(userId);

            byte[] frontData = userWithNameplateData?.GetNameplateDataOf(meeting.FrontBitmap) ?? defaultBytes;
            byte[] backData = userWithNameplateData?.GetNameplateDataOf(meeting.BackBitmap) ?? defaultBytes;

            // Drawn immediately because only this seat changes and no room-wide show follows.
            SendNameplateData(seat, frontData, backData, true);
        }

        // 暂不允许自动登入，因此seat.NameplateDeviceId必定不为空
        public void ClearNameplateOfSeat(MeetingSeat seat)
        {
            // Unlike UpdateNameplateOfSeat, this does not check _canNameplateEnabled. Only seat
            // capability and the meeting's NameplateEnabled gate it.
            if (!seat.CanNameplateCapability)
            {
                return;
            }

            var meetingId = Data.ConferenceState == ConferenceStatus.MeetingPrepared
                                        ? Data.PreparedMeetingId
                                        : Data.ActiveMeetingId;
            
            var meeting = Data.Meetings.GetBasicMeeting(meetingId);
            if (meeting == null)
            {
                return;
            }
            if (!meeting.NameplateEnabled)
            {
                return;
            }

            var defaultBytes = GetDefaultNameplateData();

            // When the room has no default, both sides are null, so SendNameplateData blanks the
            // seat.
            SendNameplateData(seat, defaultBytes, defaultBytes, true);
        }

        /// <summary>
        /// Written only by Handle. Read by UpdateNameplateOfSeat, PublishUserNameplateImage and
        /// PublishUserNameplate.
        /// </summary>
        private bool _canNameplateEnabled;
        /// <summary>
        /// Runs as async void, so callers cannot await it and every exception is caught and logged
        /// here. If the meeting user has no layout but the user has a default one, a DELEGATE copy
        /// of that layout is created and its id is stored on the meeting user. Only then is the
        /// publish call made.
        /// </summary>
        public async void PublishUserNameplateImage(int meetingId, int userId)
        {
            try
            {
                if (!_canNameplateEnabled)
                {
                    return;
                }
                var meetingUser = Data.Meetings.GetShortMeetingUser(meetingId, userId);
                if(meetingUser != null)
                {
                    if (string.IsNullOrEmpty(meetingUser.Nameplate_Layout) )
                    {
                        if (!string.IsNullOrEmpty(meetingUser.User.DefaultNameplateLayout))
                        {
                            //create new
                            var nameplateApi = new NameplatesApi();
                            // This lookup and the create call below are synchronous; only the
                            // publish request is awaited.
                            var srcData = nameplateApi.NameplatesGetNameplateLayoutDetails(meetingUser.User.DefaultNameplateLayout);
                            if (srcData != null)
                            {
                                var data = nameplateApi.NameplatesCreateNameplateLayout(new CoConServiceApiClient.Model.NameplateLayoutData(srcData.Name,
                                    CoConServiceApiClient.Model.NameplateLayoutData.TypeEnum.DELEGATE,
                                    srcData.FrontSide, 
                                    srcData.BackSide));
                                // From here on the meeting user refers to the copy, so the next
                                // call takes the branch above no more.
                                Data.Meetings.UpdateDelegateNameplateLayout(meetingId, meetingUser.UserId, data.Id);
                            }
                        }
                    }

                    var response = await new MeetingsApi().MeetingsPublishMeetingDelegateNameplateAsyncWithHttpInfo(meetingId.ToString(), userId.ToString());

                    // A null response is not logged. Only a non-null response whose status is
                    // neither 200 nor 204 counts as a failure.
                    if (response != null && response.StatusCode != 200 && response.StatusCode != 204)
                    {
                        this.logger.Error("Failed to Publish Meeting Delegate Nameplate:{0},{1}", response.Headers != null ? response.Headers.ToString() : response.StatusCode.ToString() ?? "");
                    }
                }
            }
            catch (Exception exception)
            {
                this.logger.Error(exception, exception.Message);
            }
        }
        /// <summary>
        /// Synchronous variant without the layout-copy step. It blocks the caller for the HTTP
        /// request, and exceptions are logged rather than thrown.
        /// </summary>
        public void PublishUserNameplate(int meetingId, int userId)
        {
            try
            {
                if (!_canNameplateEnabled)
                {
                    return;
                }

                var meetingUser = Data.Meetings.GetShortMeetingUser(meetingId, userId);
                if (meetingUser != null)
                {
                    var response = new MeetingsApi().MeetingsPublishMeetingDelegateNameplateWithHttpInfo(meetingId.ToString(), userId.ToString());

                    if (response != null && response.StatusCode != 200 && response.StatusCode != 204)
                    {
                        this.logger.Error("Failed to Publish Meeting Delegate Nameplate:{0},{1}", response.Headers != null ? response.Headers.ToString() : response.StatusCode.ToString() ?? "");
                    }
                }
            }
            catch (Exception exception)
            {
                this.logger.Error(exception, exception.Message);
            }
        }

        /// <summary>
        /// Stores the image as the active room's default. An existing BinaryData row is overwritten
        /// in place so that users still referencing it keep a valid reference. When no room
        /// matches, nothing is saved but Ok is still returned.
        /// </summary>
        public ProcessorResult SetDefaultNameplate(byte[] nameplateBitmap)
        {
            try
            {
                using (var database = new CoCoSEntities())
                {
                    // The Include loads DefaultNameplate together with the room, so the null check
                    // below sees the existing row.
                    var room = database.RoomSet.Include("DefaultNameplate")
                        .FirstOrDefault(x => x.Id == Data.ActiveRoom);

                    if (room != null)
                    {
                        if (room.DefaultNameplate != null)
                        {
                            // 假如会议正在进行中，存在user继续引用这个图片， 不会生成新的实体
                            room.DefaultNameplate.Data = nameplateBitmap;
                        }
                        else
                        {
                            var newBitmapData = new BinaryData
                            {
                                Data = nameplateBitmap,
                                Type = "[bmp]"
                            };
                            database.BinaryDataSet.AddObject(newBitmapData);
                            room.DefaultNameplate = newBitmapData;
                        }

                        // The new BinaryData row and the room's reference to it are stored in one
                        // SaveChanges.
                        database.SaveChanges();
                    }
                }

                return new ProcessorResult(ProcessorState.Ok);
            }
            catch (Exception exception)
            {
                // Failures return ExecutionError without the exception message.
                this.logger.Error(exception);
                return new ProcessorResult(
                    ProcessorState.ExecutionError);
            }
        }

        /// <summary>
        /// Deletes the room's default BinaryData row and clears the reference in one SaveChanges.
        /// With no matching room or no default, nothing changes and Ok is returned. Nameplates
        /// already shown are not resent here.
        /// </summary>
        public ProcessorResult DeleteDefaultNameplate()
        {
            try
            {
                using (var database = new CoCoSEntities())
                {
                    var room = database.RoomSet.Include("DefaultNameplate")
                        .FirstOrDefault(x => x.Id == Data.ActiveRoom);

                    if (room?.DefaultNameplate != null)
                    {
                        database.BinaryDataSet.DeleteObject(room.DefaultNameplate);

                        room.DefaultNameplate = null;
                        database.SaveChanges();
                    }
                }

                return new ProcessorResult(ProcessorState.Ok);
            }
            catch (Exception exception)
            {
                this.logger.Error(exception);
                return new ProcessorResult(
                    ProcessorState.ExecutionError);
            }
        }


        /// <summary>
        /// Shared by the room loop and the single-seat methods. It returns without a pause when the
        /// seat lacks capability or when both sides are null.
        /// </summary>
        void SendNameplateData(MeetingSeat seat, byte[] frontData, byte[] backData, bool isDrawnImmediately)
        {
            if (!seat.CanNameplateCapability)
            {
                return;
            }

            // Only both sides null counts as empty. A single null side is passed on to
            // SetNameplateBitmaps as null.
            if (frontData == null && backData == null)
            {
                SetEmptyNameplate(seat);
                return;
            }

            // MeetingSeat.NameplateUnitId不会为空。因为GetLoggedInUsers做了seatsWithNameplateCapability == seatsWithNameplateDeviceId
            // 当DataIntervalTime为负数的时候，完全关闭 DataIntervalTimer前0~DataIntervalTime的机制
            ((INameplateControl)Data.Dealer.NotifyToSystem).SetNameplateBitmaps(seat.NameplateUnitId, isDrawnImmediately,
                this.SHOW_BOTH_SIDE_OF_NAMEPLATE, frontData, backData);

            // The property is evaluated twice here, and each evaluation is a config lookup. The
            // sleep blocks the calling thread between seats.
            if (DataIntervalTime > 0)
            {
                System.Threading.Thread.Sleep(DataIntervalTime);
            }
        }

        /// <summary>
        /// Returns the active room's default bitmap bytes. It returns null when there is no
        /// matching room, no default, or an exception, which is logged. SingleOrDefault throws if
        /// more than one room has the id, and that also ends in null.
        /// </summary>
        byte[] GetDefaultNameplateData()
        {
            try
            {
                using (var dbContext = new EfUnitOfWork())
                {
                    // Lazy loading lets DefaultNameplate be fetched on access; the bytes are read
                    // before the context is disposed.
                    dbContext.SetLazyLoadingEnabled(true);

                    var room = dbContext.Context.RoomSet
                        .SingleOrDefault(x => x.Id == Data.ActiveRoom);
                    return room?.DefaultNameplate?.Data;
                }
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }
            return null;
        }

        User GetUserWithNameplateData(int delegateId)
        {
            try
            {
                using (var dbContext = new CoCoSEntities())
                {
                    // The Include loads the bitmaps and their data before the context is disposed,
                    // because the returned User is used after this method returns.
                    var users = dbContext.UserSet.Include("NameplateBitmaps.BitmapData").SingleOrDefault(x => x.Id == delegateId);
                    return users;
                }
            }
            catch (Exception exception)
            {
                this.logger.Error(exception, exception.Message);
            }

            return null;
        }

        /// <summary>
        /// A delegate who is not seated is logged and reported as Ok.
        /// </summary>
        public ProcessorResult PublishDelegateNameplateImages(int delegateId)
        {
            try
            {
                var seat = Data.Dealer.LoginData.FetchSeatByDelegateId(delegateId);

                if (seat == null)
                {
                    this.logger.Warn($"delegate {delegateId} is not on a seat.");
                    return new ProcessorResult(ProcessorState.Ok);
                }

                UpdateNameplateOfSeat(seat, delegateId);

                return new ProcessorResult(ProcessorState.Ok);
            }
            catch (Exception exception)
            {
                this.logger.Error(exception, exception.Message);
                return new ProcessorResult(ProcessorState.ExecutionError, exception.Message);
            }
        }

        /// <summary>
        /// Only Prepared or Running states can enable nameplates; any other state disables them
        /// until the next such event.
        /// </summary>
        public void Handle(MeetingStateChanged message)
        {
            if (message.MeetingState == MeetingStatus.Prepared
                || message.MeetingState == MeetingStatus.Running)
            {
                // The meeting is read from the database by id. A meeting that is not found
                // disables nameplates, the same as NameplateEnabled being false.
                using (var uow = new EfUnitOfWork())
                {
                    var repo = new MeetingRepository(uow);
                    var meeting = repo.Query(new MeetingByIdSpec(message.MeetingId));
                    _canNameplateEnabled = meeting != null && meeting.NameplateEnabled;
                }
            }
            else
            {
                _canNameplateEnabled = false;
            }
        }
    }
}
