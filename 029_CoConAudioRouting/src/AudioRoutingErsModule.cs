using CoCon.AudioRouting.Data;
using CoCon.Framework.Connection;
using CoCon.Framework.Json;
using CoCon.Framework.Legacy;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace CoCon.AudioRouting
{
    /// <summary>
    /// Wraps the "audio_routing" module of the central unit: requests go out by key and pushed
    /// updates are turned into .NET events.
    /// </summary>
    public class AudioRoutingErsModule : ErsModule
    {
        #region Fields
        /// <summary>
        /// Keys sent to the central unit; they must match its names exactly, so renaming one breaks
        /// that request and its subscription.
        /// </summary>
        private const string CONFIGS = "configs";

        private const string CURRENT_CONFIG = "curr_config";
        private const string SAVE_CURRENT_CONFIG = "save_curr_config";

        private const string ADD_CONFIG = "add_config";
        private const string DELETE_CONFIG = "del_config";

        private const string NODE_STATE = "node_state";

        private const string AUTO_GAIN_REDUCTION = "auto_gain_reduction";

        private const string AUDIO_ENTRY_LEVEL = "audio_entry_level";

        private const string INPUTS = "inputs";
        private const string OUTPUTS = "outputs";

        private const string MAX_LANGUAGE_CHANNELS = "max_language_channels";

        private const string DELEGATE_SEATS_WITH_DISABLED_DYNAMICS = "delegate_seats_with_disabled_dynamics";

        private const string INPUT_SENSITIVITY_OFFSET = "input_sensitivity_offset";
        #endregion

        #region Events
        /// <summary>
        /// Raised from pushes by the central unit, not only after calls made through this class.
        /// </summary>
        public event EventHandler<int> CurrentAudioConfigurationChanged;
        public event EventHandler<string> AutoGainReductionChanged;
        public event EventHandler<AudioEntryLevel> AudioEntryLevelChanged;
        public event EventHandler<AudioRoutingNodeSpecifier> NodeStateChanged;
        public event EventHandler<AudioInputSensitivityOffset> AudioInputSensitivityOffsetChanged;
        #endregion

        public AudioRoutingErsModule( IErsClient client, ISettingsProvider settingsProvider ) : base( client, settingsProvider )
        {
            // The payload is read as text and parsed; a non-numeric value throws inside the
            // subscription callback.
            Subscribe( CURRENT_CONFIG, ( data ) => CurrentAudioConfigurationChanged?.Invoke( this, int.Parse( data.ToString() ) ) );
            // Auto gain reduction travels as a plain string both here and in Get/Set.
            Subscribe( AUTO_GAIN_REDUCTION, ( data ) => AutoGainReductionChanged?.Invoke( this, data.ToString() ) );
            // These payloads are cast to typed models; their shape must match what the unit sends.
            Subscribe( AUDIO_ENTRY_LEVEL, ( data ) => AudioEntryLevelChanged?.Invoke( this, data.Cast<AudioEntryLevel>() ) );
            Subscribe( NODE_STATE, ( data ) => NodeStateChanged?.Invoke( this, data.Cast<AudioRoutingNodeSpecifier>() ) );
            Subscribe( INPUT_SENSITIVITY_OFFSET, ( data ) => AudioInputSensitivityOffsetChanged?.Invoke( this, data.Cast<AudioInputSensitivityOffset>() ) );
        }

        /// <summary>
        /// Module name the base class uses to address requests.
        /// </summary>
        protected override string Name
        {
            get { return "audio_routing"; }
        }

        protected override TimeSpan Timeout
        {
            // Requests not answered within 10 seconds time out.
            get { return TimeSpan.FromSeconds( 10 ); }
        }

        #region Request Methods

        /// <summary>
        /// Gets a list of available audio configurations
        /// </summary>
        /// <returns></returns>
        public async Task<List<AudioRoutingDescription>> GetAudioConfigurations()
        {
            return await Get<List<AudioRoutingDescription>>( CONFIGS );
        }

        /// <summary>
        /// Gets the current audio configurations
        /// </summary>
        /// <returns></returns>
        public async Task<int> GetCurrentAudioConfiguration()
        {
            return await Get<int>( CURRENT_CONFIG );
        }

        /// <summary>
        /// Sets the current audio configurations
        /// </summary>
        public async Task<int> SetCurrentAudioConfiguration( int id )
        {
            return await Set<int>( CURRENT_CONFIG, id );
        }

        /// <summary>
        /// Gets details of the specified audio configuration
        /// </summary>
        /// <returns></returns>
        public async Task<AudioRoutingConfiguration> GetAudioConfigurationDetails( int id )
        {
            // Uses literal request and reply keys rather than constants; the reply comes under
            // "aud_config".
            return await Request<AudioRoutingConfiguration>( "get_config", "aud_config", id );
        }

        /// <summary>
        /// Add or update a new audio configuration
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public async Task<List<AudioRoutingDescription>> AddOrUpdateAudioConfiguration( AudioRoutingConfiguration config )
        {
            // A single request both adds and updates; the reply is the full configuration list,
            // not the single entry.
            return await Request<List<AudioRoutingDescription>>( ADD_CONFIG, CONFIGS, config );
        }

        /// <summary>
        /// Save the current audio configuration
        /// </summary>
        /// <returns></returns>
        public async Task<List<AudioRoutingDescription>> SaveCurrentAudioConfiguration( AudioRoutingDescription description )
        {
            // Sends the description (name and text) under which the active configuration is
            // stored, and gets the updated list back.
            return await Request<List<AudioRoutingDescription>>( SAVE_CURRENT_CONFIG, CONFIGS, description );
        }

        /// <summary>
        /// Deletes an existing audio configuration
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<List<AudioRoutingDescription>> DeleteAudioConfiguration( int id )
        {
            // Returns the list left after deletion.
            return await Request<List<AudioRoutingDescription>>( DELETE_CONFIG, CONFIGS, id );
        }

        /// <summary>
        /// Gets auto gain reduction value
        /// </summary>
        /// <returns></returns>
        public async Task<string> GetAutoGainReduction()
        {
            return await Get<string>( AUTO_GAIN_REDUCTION );
        }

        /// <summary>
        /// Sets auto gain reduction value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public async Task<string> SetAutoGainReduction( string value )
        {
            return await Set<string>( AUTO_GAIN_REDUCTION, value );
        }

        /// <summary>
        /// Gets audio entry level
        /// </summary>
        /// <param name="auxName"></param>
        /// <returns></returns>
        public async Task<AudioEntryLevel> GetAudioEntryLevel( string auxName )
        {
            // The aux name selects which entry level is read.
            return await Get<AudioEntryLevel>( AUDIO_ENTRY_LEVEL, auxName );
        }

        /// <summary>
        /// Sets audio entry level
        /// </summary>
        /// <param name="entryLevel"></param>
        /// <returns></returns>
        public async Task<AudioEntryLevel> SetAudioEntryLevel( AudioEntryLevel entryLevel )
        {
            // Input and output levels share one key; the AudioEntryLevel payload says which entry
            // is meant.
            return await Set<AudioEntryLevel>( AUDIO_ENTRY_LEVEL, entryLevel );
        }

        /// <summary>
        /// Sets a node state for a specific input node
        /// </summary>
        /// <returns></returns>
        public async Task<AudioRoutingNodeSpecifier> SetNodeState( AudioRoutingNodeSpecifier nodeSpecifier )
        {
            return await Set<AudioRoutingNodeSpecifier>( NODE_STATE, nodeSpecifier );
        }

        /// <summary>
        /// Gets a list of available audio inputs
        /// </summary>
        /// <returns></returns>
        public async Task<List<AudioRoutingInputSpecifierList>> GetInputs()
        {
            return await Get<List<AudioRoutingInputSpecifierList>>( INPUTS );
        }

        /// <summary>
        /// Gets a list of available audio outputs
        /// </summary>
        /// <returns></returns>
        public async Task<List<AudioRoutingOutputSpecifierList>> GetOutputs()
        {
            return await Get<List<AudioRoutingOutputSpecifierList>>( OUTPUTS );
        }

        /// <summary>
        /// Gets the maximum number language channels
        /// </summary>
        /// <returns></returns>
        public async Task<int> GetMaximumNumberOfLanguageChannels()
        {
            return await Get<int>( MAX_LANGUAGE_CHANNELS );
        }

        /// <summary>
        /// Sets the maximum number language channels (use at storyboarding only)
        /// </summary>
        /// <returns></returns>
        public async Task<int> SetMaximumNumberOfLanguageChannels( int max )
        {
            // The summary limits this to storyboarding; the 1..64 check happens in the controller.
            return await Set<int>( MAX_LANGUAGE_CHANNELS, max );
        }

        /// <summary>
        /// Gets the status of audioDynamics for companion seats and delegate units
        /// </summary>
        public async Task<DelegateSeatsWithDisabledDynamics> GetDelegateSeatsWithDisabledDynamics()
        {
            return await Get<DelegateSeatsWithDisabledDynamics>( DELEGATE_SEATS_WITH_DISABLED_DYNAMICS );
        }

        /// <summary>
        /// Sets the status of audioDynamics for companion seats and delegate units
        /// </summary>
        public void SetDelegateSeatsWithDisabledDynamics( DelegateSeatsWithDisabledDynamics data )
        {
            // Sent with Execute, so unlike the setters above it waits for no reply and returns
            // nothing.
            Execute( "set_delegate_seats_with_disabled_dynamics", data );
        }

        /// <summary>
        /// Sets a audio input sensitivity offset
        /// </summary>
        public async Task<AudioInputSensitivityOffset> SetAudioInputSensitivityOffset( AudioInputSensitivityOffset data )
        {
            // Changes also arrive as AudioInputSensitivityOffsetChanged events.
            return await Set<AudioInputSensitivityOffset>( INPUT_SENSITIVITY_OFFSET, data );
        }
        #endregion
    }
}
