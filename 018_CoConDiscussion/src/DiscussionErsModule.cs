/*
 * Wraps the discussion part of the ERS connection. Each constant names a topic or command, and the
 * methods pass these names with typed payloads to the inherited Get, Set, Request and Execute
 * helpers. Get, Set and Request calls are awaited and return a typed reply, while Execute calls
 * give the caller nothing back. The constructor subscribes to four topics so that pushed updates
 * for audio input state, default channel selector volume, and current and default discussion
 * settings are raised again as typed .NET events. Name supplies the module name that the base
 * class asks for.
 */
using CoCon.Discussion.Data;
using CoCon.Framework.Connection;
using CoCon.Framework.Json;
using CoCon.Framework.Legacy;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CoCon.Discussion
{
    public class DiscussionErsModule : ErsModule
    {
        #region ERS methods

        /// <summary>
        /// Only the string values reach the calls below, so the constant names can change freely,
        /// but a changed value addresses a different topic or command.
        /// </summary>
        private const string AUDIO_INPUT_STATES = @"all_audio_input_states";
        private const string AUDIO_INPUT_STATE = @"audio_input_state";
        private const string MAXIMUM_MICROPHONES = @"max_mics";
        private const string MICROPHONE_MODE = @"microphone_mode";
        private const string DEFAULT_MICROPHONE_MODE = @"default_mic_mode";
        private const string OVERRIDE = @"override";
        private const string CANCEL_REQUEST = @"cancel_req";
        private const string MICROPHONE_ACTIVATION_TYPE = @"activation_type";
        private const string ALLOW_SWITCH_OFF = @"allow_switch_off";
        private const string NEXT_MIC = @"next_mic";
        private const string REACTIVATE = @"re-activate";
        private const string CLEAR_SPEAKERS = @"clear_speakers";
        private const string CLEAR_REQUESTS = @"clear_requests";
        private const string CLEAR_ALL = @"clear_all";
        private const string DISCUSSION_SETTINGS = @"disc_settings";
        private const string DEFAULT_DISCUSSION_SETTINGS = @"def_disc_settings";
        /// <summary>
        /// This one name is used to read, to write and to subscribe to the default volume, and it
        /// is also the second argument of the apply command.
        /// </summary>
        private const string PC2CU_DEFAULT_HEADPHONE_VOLUME_OFFSET = @"def_cs_volume";
        private const string PC2CU_APPLY_DEFAULT_HEADPHONE_VOLUME_OFFSET = @"apply_def_cs_volume";
        private const string RESET_DISCUSSION = @"reset_discussion";
        private const string SET_SEAT_PRIORITY = @"set_seat_priority";
        private const string SEAT_PRIORITIES = @"seat_priorities";
        private const string MICROPHONE_LED_BLINKING = @"mic_led_blinking";
        private const string REQUEST_SESSION_CLOSED = @"request_session_closed";
        private const string SET_REQUEST_SESSION_CLOSED = @"set_request_session_closed";
        protected override string Name => @"discussion";
        /// <summary>
        /// These events are raised only from the subscriptions in the constructor. When no handler
        /// is attached, the null-conditional Invoke drops the update.
        /// </summary>
        public event EventHandler<AudioInputState> AudioInputStateChanged;
        public event EventHandler<DefaultChannelSelectorVolumeInfo> DefaultChannelSelectorVolumeUpdate;
        public event EventHandler<DiscussionSettings> DiscussionSettingsChanged;
        public event EventHandler<DiscussionSettings> DefaultDiscussionSettingsChanged;
        /// <summary>
        /// The subscriptions are registered during construction, before any caller can attach a
        /// handler. A handler added later only sees updates that arrive after it is attached.
        /// </summary>
        public DiscussionErsModule(IErsClient client, ISettingsProvider settingsProvider) : base(client, settingsProvider)
        {
            Subscribe(AUDIO_INPUT_STATE, data =>
            {
                // The raw payload goes through Cast to the event's argument type before handlers
                // receive it.
                AudioInputStateChanged?.Invoke(this, data.Cast<AudioInputState>());
            });
            Subscribe(PC2CU_DEFAULT_HEADPHONE_VOLUME_OFFSET, data =>
            {
                DefaultChannelSelectorVolumeUpdate?.Invoke(this, data.Cast<DefaultChannelSelectorVolumeInfo>());
            });
            Subscribe(DISCUSSION_SETTINGS, data =>
            {
                DiscussionSettingsChanged?.Invoke(this, data.Cast<DiscussionSettings>());
            });
            Subscribe(DEFAULT_DISCUSSION_SETTINGS, data =>
            {
                DefaultDiscussionSettingsChanged?.Invoke(this, data.Cast<DiscussionSettings>());
            });
        }
        public async Task<List<AudioInputState>> GetAudioInputStates()
        {
            // Reading uses the plural all_audio_input_states topic, while writing a single state
            // uses the singular topic that the constructor also subscribes to.
            return await Get<List<AudioInputState>>(AUDIO_INPUT_STATES);
        }
        public async Task<AudioInputState> SetAudioInputState(AudioInputState state)
        {
            // Returns the reply of the Set call, not the object that was passed in.
            return await Set<AudioInputState>(AUDIO_INPUT_STATE, state);
        }
        public async Task<int> GetMaximumMicrophones()
        {
            return await Get<int>(MAXIMUM_MICROPHONES);
        }
        public async Task<int> SetMaximumMicrophones(int max)
        {
            return await Set<int>(MAXIMUM_MICROPHONES, max);
        }
        public async Task<string> GetMicrophoneMode()
        {
            return await Get<string>(MICROPHONE_MODE);
        }
        public async Task<string> SetMicrophoneMode(string mode)
        {
            return await Set<string>(MICROPHONE_MODE, mode);
        }
        public async Task<string> GetDefaultMicrophoneMode()
        {
            return await Get<string>(DEFAULT_MICROPHONE_MODE);
        }
        public async Task<string> SetDefaultMicrophoneMode(string mode)
        {
            return await Set<string>(DEFAULT_MICROPHONE_MODE, mode);
        }
        public async Task<int> GetDefaultHeadphoneVolumeFromCu()
        {
            var gain = await Get<DefaultChannelSelectorVolumeInfo>(PC2CU_DEFAULT_HEADPHONE_VOLUME_OFFSET);
            // Only the gain field is returned. The reply is dereferenced directly, so a null reply
            // throws a NullReferenceException here.
            return gain.gain;
        }
        public async Task<DefaultChannelSelectorVolumeInfo> NotifyDefaultHeadphoneVolumeToCu (int volume)
        {
            // The int is wrapped in the same info type the read returns, with no range check.
            return await Set<DefaultChannelSelectorVolumeInfo>(PC2CU_DEFAULT_HEADPHONE_VOLUME_OFFSET, new DefaultChannelSelectorVolumeInfo { gain = volume });
        }
        public void ApplyDefaultChannelSelectorVolumeToCu()
        {
            // Sends the apply command with the volume topic name as its argument. The method
            // returns without waiting for the device.
            Execute(PC2CU_APPLY_DEFAULT_HEADPHONE_VOLUME_OFFSET, PC2CU_DEFAULT_HEADPHONE_VOLUME_OFFSET);
        }
        public async Task<DiscussionSettings> GetDiscussionSettings()
        {
            return await Get<DiscussionSettings>(DISCUSSION_SETTINGS);
        }
        public async Task<DiscussionSettings> SetDiscussionSettings(DiscussionSettings  settings)
        {
            return await Set<DiscussionSettings>(DISCUSSION_SETTINGS, settings);
        }
        public async Task<DiscussionSettings> GetDefaultDiscussionSettings()
        {
            return await Get<DiscussionSettings>(DEFAULT_DISCUSSION_SETTINGS);
        }
        public async Task<DiscussionSettings> SetDefaultDiscussionSettings(DiscussionSettings settings)
        {
            return await Set<DiscussionSettings>(DEFAULT_DISCUSSION_SETTINGS, settings);
        }
        public async Task<bool> GetOverride()
        {
            return await Get<bool>(OVERRIDE);
        }
        public async Task<bool> SetOverride(bool o)
        {
            return await Set<bool>(OVERRIDE, o);
        }
        public async Task<bool> GetCancelRequest()
        {
            return await Get<bool>(CANCEL_REQUEST);
        }
        public async Task<bool> SetCancelRequest(bool c)
        {
            return await Set<bool>(CANCEL_REQUEST, c);
        }
        public async Task<string> GetMicrophoneActivationType()
        {
            return await Get<string>(MICROPHONE_ACTIVATION_TYPE);
        }
        public async Task<string> SetMicrophoneActivationType(string type)
        {
            return await Set<string>(MICROPHONE_ACTIVATION_TYPE, type);
        }
        public async Task<bool> GetAllowSwitchOff()
        {
            return await Get<bool>(ALLOW_SWITCH_OFF);
        }
        public async Task<bool> SetAllowSwitchOff(bool a)
        {
            return await Set<bool>(ALLOW_SWITCH_OFF, a);
        }
        public void NextMicrophone()
        {
            // This command and the five below send no payload and return nothing, so a caller
            // cannot learn whether the command succeeded.
            Execute(NEXT_MIC);
        }
        public void Reactivate()
        {
            Execute(REACTIVATE);
        }
        public void ClearSpeakers()
        {
            Execute(CLEAR_SPEAKERS);
        }
        public void ClearRequests()
        {
            Execute(CLEAR_REQUESTS);
        }
        public void ClearAll()
        {
            Execute(CLEAR_ALL);
        }
        public void ResetDiscussion()
        {
            Execute(RESET_DISCUSSION);
        }
        public async Task<List<SeatPropertiesInfo>> GetSeatPriorities()
        {
            return await Get<List<SeatPropertiesInfo>>(SEAT_PRIORITIES);
        }
        public async Task<List<SeatPropertiesInfo>> SetSeatPriority(SeatPropertiesInfo seatPriority)
        {
            // Sends the set command and takes its reply from the seat_priorities topic, so the
            // caller gets back the full priority list rather than just the changed seat.
            return await Request<List<SeatPropertiesInfo>>(SET_SEAT_PRIORITY, SEAT_PRIORITIES, seatPriority);
        }
        public void SetMicrophoneLedBlinking(MicrophoneLedBlinkingInfo data)
        {
            // The command name is written inline here instead of coming from the constants above.
            Execute(@"set_mic_led_blinking", data);
        }
        public async Task<bool> GetRequestSessionStatus()
        {
            // The status is read under request_session_closed but written with a separate set
            // command. That write goes through Execute, so it returns nothing and is not awaited.
            return await Get<bool>(REQUEST_SESSION_CLOSED);
        }
        public void SetRequestSessionStatus(bool data)
        {
            Execute(SET_REQUEST_SESSION_CLOSED, data);
        }
        #endregion
    }
}
