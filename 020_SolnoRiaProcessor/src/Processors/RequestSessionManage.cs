/*
 * Manages request-session mode and a timed request session for microphone requests. Enabling the
 * mode saves the room's microphone mode and switches it to Request through IDiscussionService;
 * disabling restores the saved mode. Starting a session clears the discussion and turns
 * request-session status off. It also starts a countdown timer whose ticks report the remaining
 * time or stop the session. Stopping turns the status back on and snapshots the current requests
 * into _requestSessionRequestDic. Master names live in the config server, and a permanent master
 * in use suppresses the temporary one.
 */
using ServerShared;
using NLog;

using System;
using System.Collections.Generic;

using SolnoRia.Processor.Extensions;
using SolnoRia.ClientFramework.Services.Discussion;

using Microphone = SolnoRia.Processor.DataModels.Microphone;

namespace SolnoRia.Processor.Processors
{
    public class RequestSessionManage
    {
        /// <summary>
        /// Provides NotifyToClients for every client notification and MicrophoneManager for the
        /// current request list.
        /// </summary>
        protected DataDealer _dataDealer;

        // request session list
        protected Dictionary<Guid, DateTime> _requestSessionRequestDic = new Dictionary<Guid, DateTime>();

        // request session mode enable
        protected bool _isRequestSessionModeEnable;

        // on request session or not
        protected bool _isOnRequestSession;

        // the setting of request session
        protected CoConTimer _timerForRequestSession = new CoConTimer();
        /// <summary>
        /// Only stored, reported back by GetRequestSessionSetting and changed by
        /// ChangeRequestTimeSetting; the timer never receives it.
        /// </summary>
        protected TimeSpan _warningTime;

        /// <summary>
        /// Holds the keys IsRequestMasterUsed, RequestSessionMaster and TempRequestSessionMaster on
        /// the config server.
        /// </summary>
        private readonly SettingsHelper _settings = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);

        /// <summary>
        /// Other marks that no mode has been saved yet. Disabling before enabling leaves the room's
        /// mode unchanged.
        /// </summary>
        private MicrophoneMode _microphoneModeBeforeRequestSession = MicrophoneMode.Other;// to illustrate that this variable is not active yet

        /// <summary>
        /// Defaults are a 10 second warning and a 1 minute countdown timer. StartRequestSession
        /// replaces the timer with one built from its arguments.
        /// </summary>
        public RequestSessionManage(DataDealer dataDealer)
        {
            _dataDealer = dataDealer;

            _warningTime = new TimeSpan(0, 0, 10);
            _timerForRequestSession = new CoConTimer()
            {
                SpeechTime = new TimeSpan(0, 1, 0),
                CountDown = true
            };
        }

        public bool GetRequestSessionModeEnable()
        {
            return _isRequestSessionModeEnable;
        }

        /// <summary>
        /// The session list is cleared on every call, including repeated calls while already
        /// enabled.
        /// </summary>
        public void EnableRequestSessionMode()
        {
            bool wasEnabled = _isRequestSessionModeEnable;
            _isRequestSessionModeEnable = true;

            _requestSessionRequestDic.Clear();

            Service<IDiscussionService>.Use(service =>
                {
                    var roomConferenceSettings = service.GetRoomConferenceSettings();
                    // The mode is saved only on the first enable. If the room is in mode M, the
                    // first call saves M and switches to Request. A second call leaves M saved
                    // instead of overwriting it with Request.
                    if (!wasEnabled)
                    {
                        _microphoneModeBeforeRequestSession = roomConferenceSettings.MicrophoneMode;
                    }

                    // No settings change is sent when the room is already in Request. Otherwise a
                    // new RoomConferenceSettings is built from the current values with only
                    // MicrophoneMode set to Request.
                    if (roomConferenceSettings.MicrophoneMode != MicrophoneMode.Request)
                    {
                        service.ChangeRoomConferenceSettings(new RoomConferenceSettings
                        {
                            ButtonReply = roomConferenceSettings.ButtonReply,
                            MicrophoneMode = MicrophoneMode.Request,
                            CanSpeakerCancelRequest = roomConferenceSettings.CanSpeakerCancelRequest,
                            CanSpeakerOverrideOtherSpeaker = roomConferenceSettings.CanSpeakerOverrideOtherSpeaker,
                            CanSwitchOff = roomConferenceSettings.CanSwitchOff,
                            EnableReply = roomConferenceSettings.EnableReply,
                            EnableRequestSession = roomConferenceSettings.EnableRequestSession,
                            LedColorOn = roomConferenceSettings.LedColorOn,
                            LedColorReply = roomConferenceSettings.LedColorReply,
                            LedColorRequest = roomConferenceSettings.LedColorRequest,
                            LedInactive = roomConferenceSettings.LedInactive,
                            LedStateNextInLine = roomConferenceSettings.LedStateNextInLine,
                            LowHeadphoneEabled = roomConferenceSettings.LowHeadphoneEabled,
                            MaximumNumberOfSpeakers = roomConferenceSettings.MaximumNumberOfSpeakers,
                            MicrophoneActivationType = roomConferenceSettings.MicrophoneActivationType,
                        });
                    }
                    // Request-session status is switched on even when the microphone mode was
                    // already Request.
                    service.ChangeRequestSessionStatus(true);
                });

            // Clients are notified after the service calls have returned.
            _dataDealer.NotifyToClients.ResponseRequestEnable(true);
            logger.Info("enable request session mode");
        }

        /// <summary>
        /// Calling this while already disabled only switches status off and notifies clients. The
        /// saved mode is kept after restoring, and the next first enable overwrites it.
        /// </summary>
        public void DisableRequestSessionMode()
        {
            bool wasEnabled = _isRequestSessionModeEnable;
            _isRequestSessionModeEnable = false;

            Service<IDiscussionService>.Use(service =>
            {
                // Request-session status is switched off before the mode is restored. No settings
                // change is made if the mode was not on or the saved mode was already Request.
                service.ChangeRequestSessionStatus(false);

                // For example, a room first enabled from mode M is put back to M here. If M was
                // Request, the room stays in Request and no settings are sent.
                if (wasEnabled && _microphoneModeBeforeRequestSession != MicrophoneMode.Request)
                {
                    var roomConferenceSettings = service.GetRoomConferenceSettings();
                    service.ChangeRoomConferenceSettings(new RoomConferenceSettings
                    {
                        ButtonReply = roomConferenceSettings.ButtonReply,
                        MicrophoneMode = _microphoneModeBeforeRequestSession,
                        CanSpeakerCancelRequest = roomConferenceSettings.CanSpeakerCancelRequest,
                        CanSpeakerOverrideOtherSpeaker = roomConferenceSettings.CanSpeakerOverrideOtherSpeaker,
                        CanSwitchOff = roomConferenceSettings.CanSwitchOff,
                        EnableReply = roomConferenceSettings.EnableReply,
                        EnableRequestSession = roomConferenceSettings.EnableRequestSession,
                        LedColorOn = roomConferenceSettings.LedColorOn,
                        LedColorReply = roomConferenceSettings.LedColorReply,
                        LedColorRequest = roomConferenceSettings.LedColorRequest,
                        LedInactive = roomConferenceSettings.LedInactive,
                        LedStateNextInLine = roomConferenceSettings.LedStateNextInLine,
                        LowHeadphoneEabled = roomConferenceSettings.LowHeadphoneEabled,
                        MaximumNumberOfSpeakers = roomConferenceSettings.MaximumNumberOfSpeakers,
                        MicrophoneActivationType = roomConferenceSettings.MicrophoneActivationType,
                    });
                }
            });

            _dataDealer.NotifyToClients.ResponseRequestEnable(false);
            logger.Info("disable request session mode");
        }

        public bool GetIsOnRequestSession()
        {
            return _isOnRequestSession;
        }

        /// <summary>
        /// The session flag is set first, then the discussion is cleared and request-session status
        /// turned off. The temporary master is set, which is skipped when a permanent master is in
        /// use, and a new timer is started. Clients get the settings with zero used time followed
        /// by the new state. The warningTime argument only reaches that notification and the log.
        /// </summary>
        public void StartRequestSession(string hostName, TimeSpan sessionTime, TimeSpan warningTime, bool countDown)
        {
            try
            {
                _isOnRequestSession = true;
                Service<IDiscussionService>.Use(service =>
                {
                    service.ClearAll();
                    service.ChangeRequestSessionStatus(false);
                });

                SetTempRequestMaster(hostName);

                // Context is set to an empty string rather than null because the tick handler
                // ignores timers whose Context is null.
                _timerForRequestSession = new CoConTimer()
                {
                    Context = "",
                    SpeechTime = sessionTime,
                    CountDown = countDown,
                    IsPaused = false,
                    SecondsBetweenEvents = 1,
                    SecondsToCountDownPerSecond = 1
                };
                // Only the timer created here has the tick handler attached; the constructor's
                // timer never raises session events to this class.
                _timerForRequestSession.TimespanChanged += TimerForReqSession_TimespanChanged;
                //notify client
                _dataDealer.NotifyToClients.ResponseRequestSetting(sessionTime, warningTime, countDown, new TimeSpan());
                _dataDealer.NotifyToClients.ResponseRequestState(_isOnRequestSession);

                _timerForRequestSession.Start();

                if (_requestSessionRequestDic != null)
                {
                    _requestSessionRequestDic.Clear();
                }
                else
                {
                    _requestSessionRequestDic = new Dictionary<Guid, DateTime>();
                }

                logger.Info("start request sessionsession time: " + sessionTime.TotalMinutes + "warning time: " + warningTime.TotalMinutes);
            }
            catch (Exception exception)
            {
                logger.Error(exception, exception.Message);
            }
        }

        /// <summary>
        /// On each tick, time remaining is SpeechTime minus SpeechTimeUsed. For example, 5 minutes
        /// total with 5 minutes used gives 0, which stops the session. Otherwise clients receive a
        /// remaining-time event carrying the timer.
        /// </summary>
        private void TimerForReqSession_TimespanChanged(CoConTimer sender, TimeSpan timeLeft)
        {
            try
            {
                if (sender.Context == null)
                {
                    return;
                }

                // Ticks arriving after StopRequestSession has cleared the flag are ignored.
                if (!_isOnRequestSession)
                {
                    return;
                }

                if ((sender.SpeechTime - sender.SpeechTimeUsed).TotalSeconds <= 0)
                {
                    logger.Info("the session time is used over,will stop the request session automaticly");
                    StopRequestSession();
                }
                else
                {
                    ((IMicrophoneEvents)_dataDealer.NotifyToClients).SpeechTimeTimeRemainingEvent(SpeechTimeType.RequestSession, sender.Context.ToString(), sender);
                }
            }
            catch (Exception exception)
            {
                logger.Error(exception, exception.Message);
            }
        }

        /// <summary>
        /// The timer is cleaned up, the flag cleared and request-session status turned back on.
        /// Clients get the new state, and the session list is then rebuilt from the requests
        /// pending at this moment, keyed by seat id. If two requests share a seat id, Add throws
        /// and the remaining entries are skipped; the exception is logged.
        /// </summary>
        public void StopRequestSession()
        {
            try
            {
                if (_timerForRequestSession != null)
                {
                    _timerForRequestSession.CleanUp();
                }

                _isOnRequestSession = false;

                Service<IDiscussionService>.Use(service =>
                {
                    service.ChangeRequestSessionStatus(true);
                });

                _dataDealer.NotifyToClients.ResponseRequestState(_isOnRequestSession);

                //insert all request to session request
                _requestSessionRequestDic.Clear();
                foreach (var requestItem in _dataDealer.MicrophoneManager.GetRequests().List)
                {
                    var r = requestItem.Value;
                    _requestSessionRequestDic.Add(r.Seat.Id, r.Timestamp);
                }
            }
            catch (Exception exception)
            {
                logger.Error(exception, exception.Message);
            }
        }

        /// <summary>
        /// Returns the same flag as GetIsOnRequestSession.
        /// </summary>
        public bool GetRequestSessionState()
        {
            return _isOnRequestSession;
        }

        /// <summary>
        /// The result goes to clients through ResponseRequestSetting rather than being returned.
        /// Used time comes from the current timer, which is zero before any session has started.
        /// </summary>
        public void GetRequestSessionSetting()
        {
            logger.Info("client wants to get request session setting");
            _dataDealer.NotifyToClients.ResponseRequestSetting(_timerForRequestSession.SpeechTime, _warningTime, _timerForRequestSession.CountDown, _timerForRequestSession.SpeechTimeUsed);
        }

        /// <summary>
        /// Changes apply to the current timer object, including a running one, and are not
        /// persisted. The next StartRequestSession replaces them with its own arguments.
        /// </summary>
        public void ChangeRequestTimeSetting(TimeSpan totalTime, TimeSpan warningTime, bool countDown)
        {
            try
            {
                _timerForRequestSession.SpeechTime = totalTime;
                _warningTime = warningTime;
                _timerForRequestSession.CountDown = countDown;
                logger.Info("change request time setting: session time->" + totalTime.TotalMinutes + "warning time->" + warningTime.TotalMinutes);
                _dataDealer.NotifyToClients.RequestTimeSettingChanged(_timerForRequestSession.SpeechTime, warningTime, _timerForRequestSession.CountDown);
            }
            catch (Exception exception)
            {
                logger.Error(exception, exception.Message);
            }
        }

        /// <summary>
        /// Both settings are written, then read back and sent to clients. bool.ToString gives
        /// "True" or "False", which bool.Parse accepts, so the round trip is consistent.
        /// </summary>
        public ProcessorResult UpdateRequestMaster(bool used, string reqMaster)
        {
            try
            {
                _settings.ChangeSetting("IsRequestMasterUsed", used.ToString());
                _settings.ChangeSetting("RequestSessionMaster", reqMaster);
                _dataDealer.NotifyToClients.RequestSessionMasterChanged(bool.Parse(_settings.GetSetting("IsRequestMasterUsed")), _settings.GetSetting("RequestSessionMaster"));
                logger.Info("register request session master as " + reqMaster);
                return new ProcessorResult(ProcessorState.Ok);
            }
            catch (Exception exception)
            {
                logger.Error(exception, exception.Message);
                return new ProcessorResult(ProcessorState.ExecutionError);
            }
        }

        /// <summary>
        /// Results are sent to clients, not returned. The permanent master is sent only when both
        /// of its settings exist. When it is in use, the method stops there. Otherwise the
        /// temporary master is sent only during a session. A stored value that bool.Parse rejects
        /// throws, and the exception is logged.
        /// </summary>
        public void GetRequestMaster()
        {
            try
            {
                logger.Info("client wants to get request master");
                string isReqMasterUsed = _settings.GetSetting("IsRequestMasterUsed");
                string reqMaster = _settings.GetSetting("RequestSessionMaster");
                string tempreqMaster = _settings.GetSetting("TempRequestSessionMaster");
                if (isReqMasterUsed != null)
                {
                    if (reqMaster != null)
                    {
                        _dataDealer.NotifyToClients.RequestSessionMasterChanged(bool.Parse(isReqMasterUsed), reqMaster);
                    }
                }

                if (isReqMasterUsed != null && bool.Parse(isReqMasterUsed))
                {
                    return;
                }

                if (_isOnRequestSession && tempreqMaster != null)
                {
                    _dataDealer.NotifyToClients.RequestSessionTempMasterChanged(tempreqMaster);
                }
            }
            catch (Exception exception)
            {
                logger.Error(exception, exception.Message);
            }
        }

        /// <summary>
        /// Ignored while a permanent master is in use. Otherwise the name is stored, and the value
        /// read back is sent to clients.
        /// </summary>
        public void SetTempRequestMaster(string tempRequestMaster)
        {
            try
            {
                string isReqMasterUsed = _settings.GetSetting("IsRequestMasterUsed");
                if (isReqMasterUsed != null && bool.Parse(isReqMasterUsed))
                {
                    return;
                }

                _settings.ChangeSetting("TempRequestSessionMaster", tempRequestMaster);
                string newTempRequestMaster = _settings.GetSetting("TempRequestSessionMaster");
                _dataDealer.NotifyToClients.RequestSessionTempMasterChanged(newTempRequestMaster);
                logger.Info("set the temp request session master as " + tempRequestMaster);
            }
            catch (Exception exception)
            {
                logger.Error(exception, exception.Message);
            }
        }

        //if isRequestSessionList:get session request list,else:request list
        public Dictionary<Guid, DateTime> GetRequestList(bool isRequestSessionList)
        {
            // The field itself is returned, not a copy, so a later Clear in
            // EnableRequestSessionMode, StartRequestSession or StopRequestSession empties what the
            // caller holds.
            if (isRequestSessionList)
            {
                return _requestSessionRequestDic;
            }
            //get request list
            else
            {
                // Built fresh on each call from the microphone manager's pending requests, keyed
                // by seat id with the request timestamp.
                var requestDic = new Dictionary<Guid, DateTime>();
                foreach (var requestItem in _dataDealer.MicrophoneManager.GetRequests().List)
                {
                    var r = requestItem.Value;
                    requestDic.Add(r.Seat.Id, r.Timestamp);
                }
                return requestDic;
            }
        }

        /// <summary>
        /// 获取请求模式设置是否启用
        /// </summary>
        /// <returns></returns>
        public bool IsRequestModeSettingEnabled()
        {
            // Reads the single database options row through a spec without criteria. It returns
            // false when no row exists.
            using (var uow = new DataAccess.Infrastructure.EfUnitOfWork())
            {
                var repo = new DataAccess.Repository.DatabaseOptions.DatabaseOptionsRepository(uow);
                var entity = repo.Query(new DatabaseOptions.DatabaseOptionsNonCriteriaSpec());
                if (entity != null)
                {
                    return entity.IsRequestSession;
                }
            }
            return false;
        }

        /// <summary>
        /// Static, so every instance writes to the same class logger.
        /// </summary>
        protected static Logger logger = LogManager.GetCurrentClassLogger();
    }

}
