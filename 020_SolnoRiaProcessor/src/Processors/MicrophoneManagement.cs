/*
 * Keeps the discussion's seat lists as the central unit reports them and passes each change on.
 * HandleMicrophoneStateChanged moves a seat into the speaker, request or reply list.
 * UnitStateChanged adds a unit's seats to the broken list or removes them. Both then push all four
 * lists to the clients through RefreshClients. List updates and the snapshots sent to clients take
 * _sync, and notifications are sent after the lock is released. Microphone commands, conference
 * settings and volume go through the discussion service, with results mapped by Translate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using ServerShared;
using ServerShared.MicStateSharedNs;
using SolnoRia.ClientFramework.Services.Discussion;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.DataModels.Microphone;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Mapping;
using MicrophoneState = SolnoRia.MicrophoneState;

namespace SolnoRia.Processor
{
    /// <summary>
    /// The discussion: the speaker, request, reply and broken lists as the central unit reports the seats'
    /// microphones, told to the managers (SeatMicrophoneStateChanged, DelegateMicrophoneStateChanged), the clients
    /// (MicEvent, MicUnitEvent, CoConApiMicStateChangedInRunningMeeting) and the camera; microphone commands, conference settings and volumes go to the room service's discussion service.
    /// </summary>
    public class MicrophoneManagement
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly DataDealer _dealer;
        /// <summary>
        /// Guards the four lists below, which the central unit's callbacks and client requests may
        /// change from different threads.
        /// </summary>
        private readonly object _sync = new object();
        private readonly SpeakerList _speakers = new SpeakerList();
        private readonly RequestList _requests = new RequestList();
        private readonly ReplyList _replies = new ReplyList();
        private readonly BrokenList _broken = new BrokenList();
        /// <summary>
        /// -1 means no volume has been set here yet, so GetCurrentVolume asks the central unit for
        /// its default instead.
        /// </summary>
        private int _currentVolume = -1;

        public MicrophoneManagement(DataDealer dealer)
        {
            _dealer = dealer;
        }

        /// <summary>
        /// Returns the live list rather than a copy; callers see later changes and read it without
        /// _sync.
        /// </summary>
        public SpeakerList GetSpeakers() => _speakers;

        public RequestList GetRequests() => _requests;

        public List<Seat> GetSpeakersNotBroken()
        {
            // A seat whose unit is broken or offline is left out, even if it is still listed as
            // speaking.
            lock (_sync)
                return _speakers.GetSeats().Where(s => !_broken.Contains(s)).ToList();
        }

        /// <summary>
        /// Seat ids of the speakers, requests, replies and broken microphones, in that order.
        /// </summary>
        public Guid[][] GetErsSeatStates()
        {
            lock (_sync)
                return new[] { _speakers.GetSeatIds(), _requests.GetSeatIds(), _replies.GetSeatIds(), _broken.GetSeatIds() };
        }

        public bool IsMicOn(int meetingUserId)
        {
            // Finds the seat of the active meeting where that meeting user sits; a user with no
            // seat counts as muted.
            var seat = _dealer.LoginData.SeatsInActiveMeeting.FirstOrDefault(s => s.OnSeatMeetingUser?.Id == meetingUserId);
            return seat != null && _speakers.Contains(seat.Id);
        }

        /// <summary>
        /// The central unit reports the state of a seat's microphone: the seat moves to the list of that state.
        /// </summary>
        public void HandleMicrophoneStateChanged(int seatNumber, AudioInputState state)
        {
            // Seats are known by number from the room data; a report for an unknown number is
            // logged and otherwise ignored.
            var seat = _dealer.Data.Rooms.GetSeatBySeatNumber(seatNumber);
            if (seat == null)
            {
                Logger.Warn($"Microphone state {state} of unknown seat {seatNumber}");
                return;
            }
            lock (_sync)
            {
                // Removing from all three lists first keeps a seat in at most one of them; a state
                // not handled below, such as off, leaves it in none. The broken list is kept apart
                // and is not touched here.
                _speakers.Remove(seat);
                _requests.Remove(seat);
                _replies.Remove(seat);
                switch (state)
                {
                    case AudioInputState.On:
                        _speakers.Add(seat);
                        break;
                    case AudioInputState.Request:
                    case AudioInputState.RequestOn:
                        _requests.Add(seat);
                        break;
                    case AudioInputState.Reply:
                    case AudioInputState.ReplyRequest:
                        _replies.Add(seat);
                        break;
                }
            }
            // Managers hear of every change through the event aggregator; the delegate event
            // follows only when someone sits on the seat in the active meeting.
            var events = EventAggregatorUtility.GetInstance();
            events.Publish(new SeatMicrophoneStateChanged { SeatNumber = seatNumber, State = state });
            var meetingUser = _dealer.LoginData.SeatsInActiveMeeting.FirstOrDefault(s => s.Number == seatNumber)?.OnSeatMeetingUser;
            if (meetingUser != null)
                events.Publish(new DelegateMicrophoneStateChanged { MeetingUser = meetingUser, SeatNumber = seatNumber, State = state });
            // The state is mapped once for the unit, API and camera notifications; only units able
            // to carry a microphone get MicUnitEvent.
            var micState = state.Translate<MicrophoneState>();
            foreach (var unit in seat.Units.Where(u => u.CanMicrophoneCapability))
                _dealer.NotifyToClients?.MicUnitEvent(unit.SystemUnitId, micState);
            // API clients are told only while a meeting runs and a delegate is on the seat.
            if (meetingUser != null && _dealer.Data.IsMeetingRunning)
                _dealer.NotifyToClients?.CoConApiMicStateChangedInRunningMeeting(meetingUser, seat, micState);
            _dealer.CameraManager?.Send2CameraSystem(micState, seat);
            // Every change ends with the full four lists going to the clients, not only the seat
            // that changed.
            RefreshClients();
        }

        /// <summary>
        /// A unit that goes broken or offline is kept in the broken list until it comes back.
        /// </summary>
        public void UnitStateChanged(int systemUnitId, UnitState state)
        {
            // All current seats on that unit are affected; with no current seats the update
            // changes nothing, and clients still get a refresh.
            var seats = _dealer.Data.Rooms.CurrentSeats?.Where(s => s.MulticosUnitId == systemUnitId).ToList() ?? new List<Seat>();
            lock (_sync)
            {
                foreach (var seat in seats)
                {
                    // Broken and offline both mark a seat broken; any other state clears the mark.
                    if (state == UnitState.BROKEN || state == UnitState.OFFLINE)
                        _broken.Add(seat);
                    else
                        _broken.Remove(seat);
                }
            }
            RefreshClients();
        }

        public void RefreshClients()
        {
            Guid[][] ids;
            int[][] numbers;
            lock (_sync)
            {
                // Ids and numbers are copied together under the lock, so the clients get one
                // consistent view; the call to them happens outside the lock.
                ids = new[] { _speakers.GetSeatIds(), _requests.GetSeatIds(), _replies.GetSeatIds(), _broken.GetSeatIds() };
                numbers = new[] { _speakers.GetSeatNrs(), _requests.GetSeatNrs(), _replies.GetSeatNrs(), _broken.GetSeatNrs() };
            }
            _dealer.NotifyToClients?.MicEvent(ids, numbers);
        }

        public void SetSeatMicrophone(int seatNumber, MicrophoneState state)
        {
            // The request goes to the discussion service; the lists change only when the central
            // unit reports the new state back through HandleMicrophoneStateChanged.
            Service<IDiscussionService>.Use(service => service.ChangeSeatMicrophoneState(new SeatMicrophoneState
            {
                SeatNumber = seatNumber,
                MicrophoneState = state == MicrophoneState.On
                    ? SolnoRia.ClientFramework.Services.Discussion.MicrophoneState.On
                    : SolnoRia.ClientFramework.Services.Discussion.MicrophoneState.Off
            }));
        }

        /// <summary>
        /// A microphone button pressed on a unit: the clients are told; the central unit itself switches the microphone.
        /// </summary>
        public void HandleUnitButtonEventFromCu(int systemUnitId, int buttonId, ButtonEvent buttonEvent, ButtonSource source)
        {
            // A button on a unit with no current seat is not passed on; a seat without a number is
            // reported as 0.
            var seat = _dealer.Data.Rooms.CurrentSeats?.FirstOrDefault(s => s.MulticosUnitId == systemUnitId);
            if (seat != null)
                _dealer.NotifyToClients?.MicButtonEvent(seat.Number ?? 0, buttonEvent);
        }

        public void ChangeSeatMicrophonePriority(Guid seatId, MicrophonePriorityLevel priority)
        {
            var seat = _dealer.Data.Rooms.CurrentSeats?.FirstOrDefault(s => s.Id == seatId);
            if (seat != null)
                _dealer.NotifyToSystem.SetMicrophonePriority(seat.MulticosUnitId, priority);
        }

        public void RequestClearMicrophoneList(MicrophoneListType type, MicrophonePriorityLevel upperLevelToClear, bool isFromApi)
        {
            Service<IDiscussionService>.Use(service =>
            {
                // Both flags clear everything in one call; a flag for neither list clears nothing.
                if (type.HasFlag(MicrophoneListType.Speakers) && type.HasFlag(MicrophoneListType.Requests))
                    service.ClearAll();
                else if (type.HasFlag(MicrophoneListType.Speakers))
                    service.ClearSpeakers();
                else if (type.HasFlag(MicrophoneListType.Requests))
                    service.ClearSpeakerRequests();
            });
        }

        public MicrophoneGlobalSettings GetConferenceSettings()
        {
            return Service<IDiscussionService>.Use(service => service.GetRoomConferenceSettings()).Translate<MicrophoneGlobalSettings>();
        }

        public OperationMode GetDefaultConferenceSettings()
        {
            // Only the conference mode of the default settings is returned.
            return Service<IDiscussionService>.Use(service => service.GetDefaultRoomConferenceSettings()).Translate<MicrophoneGlobalSettings>().ConferenceMode;
        }

        public void RequestChangeMicrophoneGlobalSettings(MicrophoneGlobalSettings settings)
        {
            // The clients get the requested settings right after the call, not values read back
            // from the central unit.
            Service<IDiscussionService>.Use(service => service.ChangeRoomConferenceSettings(settings.Translate<RoomConferenceSettings>()));
            _dealer.NotifyToClients?.MicGlobalSettingsEvent(settings);
        }

        /// <summary>
        /// The central unit's conference mode changed: the clients get the settings as they are now.
        /// </summary>
        public void DiscussionSettingsChanged(OperationMode mode)
        {
            var settings = GetConferenceSettings();
            // The mode just reported replaces the one read back, so clients see the new mode even
            // if the service still returns the old one.
            settings.ConferenceMode = mode;
            _dealer.NotifyToClients?.MicGlobalSettingsEvent(settings);
        }

        public ProcessorResult SetCurrentVolume(int volume)
        {
            try
            {
                Service<IDiscussionService>.Use(service => service.NotifyDefaultHeadphoneVolumeToCu(volume));
                // The volume is cached and sent to the clients only after the central unit
                // accepted it; when the call throws, the earlier volume stays.
                _currentVolume = volume;
                _dealer.NotifyToClients?.CurrentVolumeUpdated(volume);
                return new ProcessorResult(ProcessorState.Ok);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return new ProcessorResult(ProcessorState.ExecutionError);
            }
        }

        public ProcessorResult<int> GetCurrentVolume()
        {
            // A volume set earlier wins; otherwise the central unit's default is fetched on each
            // call.
            return _currentVolume >= 0 ? new ProcessorResult<int>(ProcessorState.Ok, _currentVolume) : GetDefaultVolume();
        }

        public ProcessorResult<int> GetDefaultVolume()
        {
            try
            {
                return new ProcessorResult<int>(ProcessorState.Ok, Service<IDiscussionService>.Use(service => service.GetDefaultHeadphoneVolumeFromCu()));
            }
            catch (Exception e)
            {
                Logger.Error(e);
                // On failure the volume is 0 with an error state, so callers must check the state
                // before using the value.
                return new ProcessorResult<int>(ProcessorState.ExecutionError, 0);
            }
        }

        /// <summary>
        /// Once the central unit is connected, the lists start over from the states it reports.
        /// </summary>
        public void AfterSystemConnected()
        {
            // Broken marks come from unit states and are kept; the other lists are rebuilt as the
            // central unit reports each seat again.
            lock (_sync)
            {
                _speakers.Clear();
                _requests.Clear();
                _replies.Clear();
            }
            RefreshClients();
        }
    }
}
