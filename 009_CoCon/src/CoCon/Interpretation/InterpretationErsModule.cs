/*
 * Wraps the "interpretation" channel of the ERS client by turning pushed notifications into typed
 * .NET events and offering calls that read, set or change configurations, languages, booths, desks
 * and the floor name. The string constants are topic names shared by both directions, so a name
 * such as CURRENT_CONFIG or FLOOR_NAME is both read or written by a method and received as a
 * change event. Reads go through Get, single-value writes through Set, changes that answer with a
 * list through Request, and actions without a result through Execute, all inherited from
 * ErsModule.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CoCon.Framework.Connection;
using CoCon.Framework.Json;
using CoCon.Framework.Legacy;
using CoCon.Framework.Logging;
using CoCon.Interpretation.Data;

namespace CoCon.Interpretation
{
    public class InterpretationErsModule : ErsModule
    {
        /// <summary>
        /// Topic names exchanged with the ERS client. Some serve several roles: CONFIGS names the
        /// configuration list that is read and is also passed when a save or delete answers with
        /// that list, and LANGUAGE_LIST does the same for languages.
        /// </summary>
        public const string CONFIGS = "configs";
        public const string CONFIG = "config";
        public const string SAVE_CONFIG = "save_config";
        public const string DELETE_CONFIG = "del_config";
        public const string CURRENT_CONFIG = "curr_config";
        public const string STATES = "states";
        public const string MICROPHONE_STATE = "mic_state";
        public const string ACTIVE_OUT = "active_out";
        public const string ACTIVE_RELAY = "active_relay";
        public const string SLOWDOWN = "slowdown";
        public const string SLOWDOWN_ENDED = "slowdown_ended";
        public const string CHANNEL_QUALITIES = "channel_qualities";
        public const string QUALITY = "quality";
        public const string BOOTHS = "booths";
        public const string SPEAK_SLOWER_LIST = "speak_slower_list";
        public const string MOVE_SEAT_TO_BOOTH = "move_seat_to_booth";
        public const string BOOTH_ADDED = "booth_added";
        public const string BOOTH_DELETED = "booth_deleted";
        public const string DESK_ADDED = "desk_added";
        public const string DESK_DELETED = "desk_deleted";
        public const string DESKS_PER_BOOTH = "desks_per_booth";
        public const string LANGUAGE_LIST = "language_list";
        public const string SAVE_LANGUAGE_LIST = "save_language_list";
        public const string BOOTH_UPDATED = "booth_updated";
        public const string REMOVE_SEAT_FROM_BOOTH = "remove_seat_from_booth";
        public const string AUDIENCE = "audience";
        public const string FLOOR_NAME = "floor_name";
        public const string AUTO_FLOOR_STATE = "af_state";
        public const string RESET_TO_CONFIGURATION = "reset_to_config";

        protected override string Name => "interpretation";

        /// <summary>
        /// Sets this module's Timeout to ten seconds, overriding the base class value.
        /// </summary>
        protected override TimeSpan Timeout => TimeSpan.FromSeconds(10);

        public event EventHandler<DeskMicState> MicrophoneStateChanged;
        public event EventHandler<RelayStateSpecifier> ActiveRelayChannelChanged;
        public event EventHandler<RelayStateSpecifier> ActiveOutputChannelChanged;
        public event EventHandler<InterpretationDeskSpecifier> SlowdownRequested;
        public event EventHandler<InterpretationDeskSpecifier> SlowdownEnded;
        public event EventHandler<ChannelQuality> ChannelQualityChanged;
        public event EventHandler<UnicosBooth> BoothAdded;
        public event EventHandler<int> BoothDeleted;
        public event EventHandler<DeskAddedInfo> DeskAdded;
        public event EventHandler<DeskDeletedInfo> DeskDeleted;
        public event EventHandler<UnicosBooth> BoothUpdated;
        public event EventHandler<int> CurrentConfigurationChanged;
        public event EventHandler<List<AudienceIndicator>> AudienceUpdated;
        public event EventHandler<string> FloorNameChanged;
        public event EventHandler<AutofloorStateSpecifier> AutoFloorStateChanged;

        public InterpretationErsModule(IErsClient client, ISettingsProvider settingsProvider)
            : base(client, settingsProvider)
        {
            // Registers one handler per pushed topic, and each handler raises its event only when
            // someone listens, because the null-conditional call skips the payload conversion when
            // no handler is attached.
            Subscribe(MICROPHONE_STATE, data => MicrophoneStateChanged?.Invoke(this, data.Cast<DeskMicState>()));
            Subscribe(ACTIVE_RELAY, data => ActiveRelayChannelChanged?.Invoke(this, data.Cast<RelayStateSpecifier>()));
            Subscribe(ACTIVE_OUT, data => ActiveOutputChannelChanged?.Invoke(this, data.Cast<RelayStateSpecifier>()));
            Subscribe(SLOWDOWN, data => SlowdownRequested?.Invoke(this, data.Cast<InterpretationDeskSpecifier>()));
            Subscribe(SLOWDOWN_ENDED, data => SlowdownEnded?.Invoke(this, data.Cast<InterpretationDeskSpecifier>()));
            Subscribe(QUALITY, data => ChannelQualityChanged?.Invoke(this, data.Cast<ChannelQuality>()));
            Subscribe(BOOTH_ADDED, data => BoothAdded?.Invoke(this, data.Cast<UnicosBooth>()));
            // The deleted booth id is converted to text and then parsed, so a payload of 4 raises
            // BoothDeleted with 4, while a non-numeric payload makes int.Parse throw inside the
            // handler.
            Subscribe(BOOTH_DELETED, data => BoothDeleted?.Invoke(this, int.Parse(data.ToString())));
            Subscribe(DESK_ADDED, data => DeskAdded?.Invoke(this, data.Cast<DeskAddedInfo>()));
            Subscribe(DESK_DELETED, data => DeskDeleted?.Invoke(this, data.Cast<DeskDeletedInfo>()));
            Subscribe(BOOTH_UPDATED, data => BoothUpdated?.Invoke(this, data.Cast<UnicosBooth>()));
            // The new active configuration id is parsed in the same way as a deleted booth id.
            Subscribe(CURRENT_CONFIG, data => CurrentConfigurationChanged?.Invoke(this, int.Parse(data.ToString())));
            Subscribe(AUDIENCE, data => AudienceUpdated?.Invoke(this, data.Cast<List<AudienceIndicator>>()));
            // The floor name is passed on as the payload's text without a cast.
            Subscribe(FLOOR_NAME, data => FloorNameChanged?.Invoke(this, data.ToString()));
            Subscribe(AUTO_FLOOR_STATE, data => AutoFloorStateChanged?.Invoke(this, data.Cast<AutofloorStateSpecifier>()));
        }

        public async Task<List<Language>> GetLanguageList()
        {
            return await Get<List<Language>>(LANGUAGE_LIST);
        }

        public async Task <List<Language>> SaveLanguageList(IEnumerable<Language> languages )
        {
            // Request is given both the save topic and the list topic, and its result is typed as
            // the whole language list rather than only the saved entries.
            return await Request<List<Language>>(SAVE_LANGUAGE_LIST, LANGUAGE_LIST, languages);
        }

        public async Task <List<InterpretationConfigurationDescription>> GetInterpretationConfigurations()
        {
            return await Get<List<InterpretationConfigurationDescription>>(CONFIGS);
        }

        public async Task<InterpretationConfiguration> GetInterpretationConfiguration(int id)
        {
            // Unlike the list reads, this Get passes the configuration id along with the topic so
            // that a single configuration is selected.
            return await Get<InterpretationConfiguration>(CONFIG, id);
        }

        public async Task<List<InterpretationConfigurationDescription>> SaveInterpretationConfiguration(
            InterpretationConfiguration config)
        {
            // A save answers with the full list of configuration descriptions rather than the
            // saved configuration, so callers that need the stored item must read it back.
            return await Request<List<InterpretationConfigurationDescription>>(SAVE_CONFIG, CONFIGS, config);
        }

        public async Task<List<InterpretationConfigurationDescription>> DeleteConfiguration(int id)
        {
            // Deleting also answers with the configuration description list and reuses the CONFIGS
            // topic as its second argument.
            return await Request<List<InterpretationConfigurationDescription>>(DELETE_CONFIG, CONFIGS, id);
        }

        public async Task<int> SetCurrentInterpretationConfiguration(int id)
        {
            // Set returns an int here, which is handed back to the caller as the current
            // configuration id.
            return await Set<int>(CURRENT_CONFIG, id);
        }

        public async Task<int> GetCurrentInterpretationConfiguration()
        {
            return await Get<int>(CURRENT_CONFIG);
        }

        public async Task<List<InterpreterDeskState>> GetAllDeskStates()
        {
            return await Get<List<InterpreterDeskState>>(STATES);
        }

        public async Task<List<UnicosBooth>> GetBooths()
        {
            return await Get<List<UnicosBooth>>(BOOTHS);
        }

        public void MoveSeatToBooth(SeatMoveInfo info)
        {
            // The method returns void and awaits nothing, so the caller gets no result and no
            // confirmation that the seat was moved.
            Execute(MOVE_SEAT_TO_BOOTH, info);
        }

        public async Task<List<InterpretationDeskSpecifier>> GetSpeakSlowerRequestList()
        {
            return await Get<List<InterpretationDeskSpecifier>>(SPEAK_SLOWER_LIST);
        }

        public async Task<List<ChannelQuality>> GetChannelQualities()
        {
            return await Get<List<ChannelQuality>>(CHANNEL_QUALITIES);
        }

        public async Task<int> SetDesksPerBooth(int desksPerBooth)
        {
            // The desks-per-booth count goes through Set just as the configuration id does, and
            // GetDesksPerBooth reads it back under the same topic.
            return await Set<int>(DESKS_PER_BOOTH, desksPerBooth);
        }

        public async Task<int> GetDesksPerBooth()
        {
            return await Get<int>(DESKS_PER_BOOTH);
        }

        public void RemoveSeatFromBooth(SeatRemoveInfo info)
        {
            // As with MoveSeatToBooth, this action has no return value.
            Execute(REMOVE_SEAT_FROM_BOOTH, info);
        }

        public async Task<List<AudienceIndicator>> GetAudience()
        {
            return await Get<List<AudienceIndicator>>(AUDIENCE);
        }

        public async Task<string> SetFloorName(string name)
        {
            return await Set<string>(FLOOR_NAME, name);
        }

        public async Task<string> GetFloorName()
        {
            return await Get<string>(FLOOR_NAME);
        }

        public async Task<AutofloorStateSpecifier> GetAutoFloorState()
        {
            return await Get<AutofloorStateSpecifier>(AUTO_FLOOR_STATE);
        }

        public void ResetInterpretationConfiguration(InterpreterPresetId presetId)
        {
            // The reset goes through Execute with the preset id as its payload and returns
            // nothing, so the new state is visible only through later reads or pushed events.
            Execute(RESET_TO_CONFIGURATION, presetId);
        }
    }
}
