/*
 * Exposes the room's discussion controls as a service contract and forwards each call to one
 * DiscussionErsModule. Public models are translated to and from the module's data types by private
 * converter pairs: settings go through ToRoomConferenceSettings and ToDisscussionSettings, and
 * microphone states go through ToSeatMicrophoneState and ToUnit. The constructor subscribes to
 * four module events and republishes each one as an application event, stamped with the module's
 * RoomId. Speaker-list, reset, LED and request-session calls pass straight through with little or
 * no conversion.
 */
using Autofac;
using CoCon.Discussion.Data;
using CoCon.Discussion.Domain.Events;
using CoCon.Discussion.Events;
using CoCon.Discussion.Models;
using CoCon.Framework.Connection;
using CoCon.Framework.Events.Application;
using CoCon.Framework.Extensions;
using MediatR;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;

using CoCon.Discussion.Models;
using EnumExtensions = CoCon.Framework.Connection.EnumExtensions;

namespace CoCon.Discussion
{
    /// <summary>
    /// GetDefaultMicrophoneMode and SetDefaultMicrophoneMode exist on the class but are not part of
    /// this contract.
    /// </summary>
    [ServiceContract]
    public interface IDiscussionService
    {
        [OperationContract]
        Task<RoomConferenceSettings> GetRoomConferenceSettings();

        [OperationContract]
        Task<int> GetDefaultHeadphoneVolumeFromCu();

        [OperationContract]
        Task NotifyDefaultHeadphoneVolumeToCu(int volume);

        [OperationContract]
        void ApplyDefaultChannelSelectorVolumeToCu();

        [OperationContract]
        Task ChangeRoomConferenceSettings(RoomConferenceSettings settings);

        [OperationContract]
        Task<RoomConferenceSettings> GetDefaultRoomConferenceSettings();

        [OperationContract]
        Task ChangeDefaultRoomConferenceSettings(RoomConferenceSettings settings);

        [OperationContract]
        Task<ICollection<SeatMicrophoneState>> SeatMicrophoneStates();

        [OperationContract]
        Task ChangeSeatMicrophoneState(SeatMicrophoneState state);

        [OperationContract]
        void MoveToNextSpeaker();

        [OperationContract]
        void MoveToPreviousSpeaker();

        [OperationContract]
        void ClearSpeakers();

        [OperationContract]
        void ClearSpeakerRequests();

        [OperationContract]
        void ClearAll();

        [OperationContract]
        Task ResetDiscussion();

        [OperationContract]
        Task<ICollection<SeatPriorityState>> GetSeatPriorities();

        [OperationContract]
        void ChangeSeatPriority(SeatPriorityState seatPriority);

        [OperationContract]
        void SetMicrophoneLedBlinking(int seatId, bool isBlinking);

        [OperationContract]
        Task<bool> GetRequestSessionStatus();

        [OperationContract]
        void ChangeRequestSessionStatus(bool close);
    }

    public class DiscussionService : IDiscussionService
    {
        /// <summary>
        /// Both the calls and the events go through this one module, and its RoomId identifies the
        /// room in every event the service publishes.
        /// </summary>
        protected DiscussionErsModule Module { get; private set; }
        protected IApplicationEventPublisher Publisher { get; private set; }

        public DiscussionService(DiscussionErsModule module, IApplicationEventPublisher publisher)
        {
            Module = module;
            Publisher = publisher;
            // Each handler wired here converts the module payload and republishes it, and the
            // service keeps no other state.
            Module.AudioInputStateChanged += ModuleOnAudioInputStateChanged;
            Module.DefaultChannelSelectorVolumeUpdate += Module_DefaultChannelSelectorVolumeUpdate;
            Module.DiscussionSettingsChanged += ModuleOnDiscussionSettingsChanged;
            Module.DefaultDiscussionSettingsChanged += ModuleOnDefaultDiscussionSettingsChanged;
        }

        /// <summary>
        /// The same conversion that the getters use is applied here, so subscribers and callers see
        /// settings in the same shape.
        /// </summary>
        private void ModuleOnDefaultDiscussionSettingsChanged(object sender, DiscussionSettings discussionSettings)
        {
            this.Publisher.Publish(new DefaultConferenceSettingsChanged()
                {
                    RoomId = this.Module.RoomId,
                    Settings = ToRoomConferenceSettings(discussionSettings)
                }
            );
        }

        private void ModuleOnDiscussionSettingsChanged(object sender, DiscussionSettings discussionSettings)
        {
            this.Publisher.Publish(new ConferenceSettingsChanged()
                {
                    RoomId = this.Module.RoomId,
                    Settings = ToRoomConferenceSettings(discussionSettings)
                }
            );
        }

        private void Module_DefaultChannelSelectorVolumeUpdate(object sender,  DefaultChannelSelectorVolumeInfo e)
        {
            this.Publisher.Publish(new DefaultChannelSelectorVolumeUpdate()
            {
                RoomId = this.Module.RoomId,
                DefaultChannelSelectorVolumeInfo = e
            });
        }

        /// <summary>
        /// The text state is decoded by ToSeatMicrophoneState, so the event carries the same flags
        /// that SeatMicrophoneStates would return.
        /// </summary>
        private void ModuleOnAudioInputStateChanged(object sender, AudioInputState state)
        {
            this.Publisher.Publish(new SeatMicrophoneStateChanged()
            {
                RoomId = this.Module.RoomId,
                MicrophoneState = ToSeatMicrophoneState(state)
            });
        }

        public async Task<RoomConferenceSettings> GetRoomConferenceSettings()
        {
            return ToRoomConferenceSettings(await this.Module.GetDiscussionSettings());
        }

        public async Task ChangeRoomConferenceSettings(RoomConferenceSettings settings)
        {
            // The public settings are rebuilt into the module's shape first. See
            // ToDisscussionSettings for how the LED fields are split into a color and a state.
            await this.Module.SetDiscussionSettings(ToDisscussionSettings(settings));
        }

        public async Task<RoomConferenceSettings> GetDefaultRoomConferenceSettings()
        {
            return ToRoomConferenceSettings(await this.Module.GetDefaultDiscussionSettings());
        }

        public async Task<int> GetDefaultHeadphoneVolumeFromCu()
        {
            return await this.Module.GetDefaultHeadphoneVolumeFromCu();
        }

        public async Task NotifyDefaultHeadphoneVolumeToCu(int volume)
        {
            await this.Module.NotifyDefaultHeadphoneVolumeToCu(volume);
        }

        public void ApplyDefaultChannelSelectorVolumeToCu()
        {
             this.Module.ApplyDefaultChannelSelectorVolumeToCu();
        }

        public async Task ChangeDefaultRoomConferenceSettings(RoomConferenceSettings settings)
        {
            await this.Module.SetDefaultDiscussionSettings(ToDisscussionSettings(settings));
        }

        public async Task<ICollection<SeatMicrophoneState>> SeatMicrophoneStates()
        {
            // Each module state is decoded, and the result is materialized into a list to satisfy
            // the ICollection return type.
            return (await this.Module.GetAudioInputStates()).Select(ToSeatMicrophoneState).ToList();
        }

        public async Task ChangeSeatMicrophoneState(SeatMicrophoneState state)
        {
            // The microphone state and the two request flags are folded into one text state by
            // ToUnit before being sent.
            await this.Module.SetAudioInputState(ToUnit(state));
        }

        public void MoveToNextSpeaker()
        {
            Module.NextMicrophone();
        }

        public void MoveToPreviousSpeaker()
        {
            // Moving to the previous speaker is carried out by the module's Reactivate call.
            Module.Reactivate();
        }

        public void ClearSpeakers()
        {
            Module.ClearSpeakers();
        }

        public void ClearSpeakerRequests()
        {
            Module.ClearRequests();
        }

        public void ClearAll()
        {
            Module.ClearAll();
        }

        public async Task<MicrophoneMode> GetDefaultMicrophoneMode()
        {
            // The module returns the mode as text, and Parse is given Direct_Access as the default
            // member.
            return (await Module.GetDefaultMicrophoneMode()).Parse(MicrophoneMode.Direct_Access);
        }

        public async Task SetDefaultMicrophoneMode(MicrophoneMode mode)
        {
            // The enum name is lowercased before sending, so Direct_Access is sent as
            // "direct_access".
            await this.Module.SetDefaultMicrophoneMode(mode.ToString().ToLower());
        }

        /// <summary>
        /// Text fields are parsed with a default member supplied for each target enum. Two public
        /// fields are derived from more than one field. LedInactive is Off whenever the inactive
        /// state parses to Off; otherwise it is the inactive color, so state "on" with color
        /// "green" gives Green. LedStateNextInLine casts 0 or 1 and relies on On being 0: a Medium
        /// pace gives On, and any other pace, such as Fast, gives Off.
        /// </summary>
        private static RoomConferenceSettings ToRoomConferenceSettings(DiscussionSettings settings)
        {
            return new RoomConferenceSettings
            {
                MaximumNumberOfSpeakers = settings.Mic_mode_sett.Maxm,
                MicrophoneMode = settings.Mic_mode_sett.Micm.Parse(MicrophoneMode.Direct_Access),
                MicrophoneActivationType = settings.Mic_mode_sett.Actt.Parse(MicrophoneActivationType.Toggle),
                CanSpeakerOverrideOtherSpeaker = settings.Override,
                CanSpeakerCancelRequest = settings.Cancel_req,
                LowHeadphoneEabled = settings.Low_headphone,
                CanSwitchOff = settings.Sw_off_mic,
                EnableReply = settings.Mic_mode_sett.Reply,
                EnableRequestSession = settings.Mic_mode_sett.Req_session_closed,
                ButtonReply = settings.Button_reply.Parse(ReplyButtons.Prior),
                LedColorOn = settings.Led_color_on.Parse(LedColors.Red),
                LedColorRequest = settings.Led_color_request.Parse(LedColors.Green),
                LedColorReply = settings.Led_color_reply.Parse(LedColors.Green),
                LedInactive = (settings.Led_state_inactive.Parse(LedState.On) == LedState.Off)
                                ? LedInactive.Off
                                : settings.Led_color_inactive.Parse(LedInactive.Red),
                LedStateNextInLine =
                    (NextPersonToSpeakIndication)
                    (settings.Led_state_next_in_line.Parse(LedBlinkingPace.Medium) == LedBlinkingPace.Medium ? 0 : 1)
            };
        }

        /// <summary>
        /// This is the reverse of ToRoomConferenceSettings. LedInactive.Off becomes the Red color
        /// name with the Off state, and any other value keeps its own color with the On state. An
        /// indication of On becomes the Medium pace, and Off becomes the On pace, which maps back
        /// to Off because it is not Medium.
        /// </summary>
        private static DiscussionSettings ToDisscussionSettings(RoomConferenceSettings settings)
        {
            return new DiscussionSettings()
            {
                Mic_mode_sett = new MicrophoneModeSettings()
                {
                    Micm = settings.MicrophoneMode.GetName(),
                    Maxm = settings.MaximumNumberOfSpeakers,
                    Actt = settings.MicrophoneActivationType.GetName(),
                    Reply = settings.EnableReply,
                    Req_session_closed = settings.EnableRequestSession
                },
                Cancel_req = settings.CanSpeakerCancelRequest,
                Low_headphone = settings.LowHeadphoneEabled,
                Override = settings.CanSpeakerOverrideOtherSpeaker,
                Sw_off_mic = settings.CanSwitchOff,
                Button_reply = settings.ButtonReply.GetName(),
                Led_color_on = settings.LedColorOn.GetName(),
                Led_color_request = settings.LedColorRequest.GetName(),
                Led_color_reply = settings.LedColorReply.GetName(),
                Led_color_inactive = settings.LedInactive != LedInactive.Off
                                        ? settings.LedInactive.GetName()
                                        : LedInactive.Red.GetName(),
                Led_state_inactive = settings.LedInactive != LedInactive.Off
                                        ? LedState.On.GetName()
                                        : LedState.Off.GetName(),
                Led_state_next_in_line = settings.LedStateNextInLine == NextPersonToSpeakIndication.On
                                            ? LedBlinkingPace.Medium.GetName()
                                            : LedBlinkingPace.On.GetName()
            };
        }

        /// <summary>
        /// Matching is done on the lowercased text, so "RequestOn" and "requeston" are handled the
        /// same way. Any text that is not listed sets neither request flag.
        /// </summary>
        private static SeatMicrophoneState ToSeatMicrophoneState(AudioInputState s)
        {
            var state = new SeatMicrophoneState
            {
                SeatNumber = s.Seat_Id,
            };

            switch (s.State.ToLower())
            {
                case "on":
                    state.MicrophoneState = MicrophoneState.On;
                    break;
                // The seat is waiting to speak and its microphone is still off.
                case "request":
                    state.MicrophoneState = MicrophoneState.Off;
                    state.IsRequestingToSpeak = true;
                    break;
                case "off":
                    state.MicrophoneState = MicrophoneState.Off;
                    break;
                // The microphone is on and the request flag stays set at the same time.
                case "requeston":
                    state.MicrophoneState = MicrophoneState.On;
                    state.IsRequestingToSpeak = true;
                    break;
                case "reply":
                    state.MicrophoneState = MicrophoneState.Off;
                    state.IsRequestingToReply = true;
                    break;
                case "replyrequest":
                    state.MicrophoneState = MicrophoneState.Off;
                    state.IsRequestingToSpeak = true;
                    state.IsRequestingToReply = true;
                    break;

            }
            return state;
        }

        /// <summary>
        /// The checks run in order, so an On microphone wins over the reply flag. On with
        /// IsRequestingToSpeak gives "requeston", and On with only the reply flag gives "on", so
        /// that flag is dropped. When the microphone is off, both flags give "replyrequest", and no
        /// flags leave the initial "off".
        /// </summary>
        private AudioInputState ToUnit(SeatMicrophoneState state)
        {
            var transformed = new AudioInputState
            {
                Seat_Id = state.SeatNumber,
                State = "off"
            };

            if (state.MicrophoneState == MicrophoneState.On)
            {
                transformed.State = state.IsRequestingToSpeak ? "requeston" : "on";
            }
            else if (state.IsRequestingToSpeak && state.IsRequestingToReply)
            {
                transformed.State = "replyrequest";
            }
            else if (state.IsRequestingToSpeak)
            {
                transformed.State = "request";
            }
            else if (state.IsRequestingToReply)
            {
                transformed.State = "reply";
            }

            return transformed;
        }

        public async Task<ICollection<SeatPriorityState>> GetSeatPriorities()
        {
            // The module reports the role as text. SeatProperties writes lowercased enum names
            // such as "vip", which are cast back to SeatRoleType here.
            return (await Module.GetSeatPriorities()).Select(o => new SeatPriorityState
            {
                SeatId = o.Seat_Id,
                Role = o.Props.Role.CastEnumerationValue<SeatRoleType>()
            }).ToList();
        }

        /// <summary>
        /// The void contract cannot return a task, so this waits for both awaited calls and an
        /// exception from either reaches the caller. The event is published only after the device
        /// call completes.
        /// </summary>
        public void ChangeSeatPriority(SeatPriorityState seatPriorityState)
        {
            // The lambda runs on the thread pool, so its continuations do not need the calling
            // thread that GetResult keeps blocked.
            Task.Run(async () =>
            {
            await Module.SetSeatPriority(new SeatPropertiesInfo
            {
                Seat_Id = seatPriorityState.SeatId,
                Props = new SeatProperties(seatPriorityState.Role)
            });

            // The event carries the role that was requested, not a value read back from the
            // module.
            await Publisher.Publish(new SeatPriorityTemporaryChanged
            {
                RoomId = Module.RoomId,
                SeatId = seatPriorityState.SeatId,
                Role = seatPriorityState.Role
            });
            }).GetAwaiter().GetResult();
        }

        public async Task ResetDiscussion()
        {
            // The synchronous module reset is wrapped in Task.Run so that the returned task
            // completes only after it finishes.
            await Task.Run(() =>
            {
                Module.ResetDiscussion();
            });
        }

        public void SetMicrophoneLedBlinking(int seatId, bool isBlinking)
        {
            // Each call sends a single seat, with En as the on or off switch for blinking.
            Module.SetMicrophoneLedBlinking(new MicrophoneLedBlinkingInfo { Seat_id = seatId, En = isBlinking });
        }

        public async Task<bool> GetRequestSessionStatus()
        {
            return await Module.GetRequestSessionStatus();
        }

        public void ChangeRequestSessionStatus(bool close)
        {
            // The flag is forwarded unchanged, and true requests that the session be closed.
            Module.SetRequestSessionStatus(close);
        }
    }
}
