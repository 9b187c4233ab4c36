/*
 * Declares the WCF service contract for audio routing, in which every operation is asynchronous.
 * Its operations cover the language channel limit and the listing, creating, reading, updating and
 * deleting of routing configurations. They also switch and save the active configuration and list
 * available inputs and outputs. The rest get or set per-aux entry levels, auto gain reduction,
 * delegate seats with disabled dynamics and per-seat sensitivity offsets.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using CoCon.AudioRouting.Models;

namespace CoCon.AudioRouting
{
	[ServiceContract]

    public interface IAudioRoutingService
	{
		[OperationContract]
		Task<int> GetMaximumNumberOfLanguageChannels();

        [OperationContract]
        Task SetMaximumNumberOfLanguageChannels(int max);

        [OperationContract]
        Task<ICollection<AudioRoutingDescription>> GetAudioRoutingConfigurations();

		[OperationContract]
		Task<AudioRoutingConfiguration> GetAudioRoutingConfiguration(int id);

		/// <summary>
		/// Takes only a name and returns the short description, not the full configuration; read
		/// that with GetAudioRoutingConfiguration using the returned Id.
		/// </summary>
		[OperationContract]
		Task<AudioRoutingDescription> CreateAudioRoutingConfiguration(string name);

		[OperationContract]
		Task<AudioRoutingConfiguration> UpdateAudioRoutingConfiguration(AudioRoutingConfiguration configuration);

		[OperationContract]
		Task DeleteAudioRoutingConfiguration(int id);

		[OperationContract]
		Task<AudioRoutingConfiguration> GetActiveConfiguration();

		[OperationContract]
		Task ChangeActiveConfiguration(int id);

		[OperationContract]
		Task SaveActiveConfiguration(string name, string description);

		[OperationContract]
		Task<ICollection<AudioInput>> GetAvailableAudioInputs();

		[OperationContract]
		Task<ICollection<AudioOutput>> GetAvailableAudioOutputs();

		/// <summary>
		/// The systemChannel and node pair mirrors the fields of AudioRoutingNodeSpecifier and of
		/// the AudioRoutingNodesStateChanged event.
		/// </summary>
		[OperationContract]
		Task SetAudioRoutingInputNodeState(string systemChannel, AudioRoutingNode node);

        [OperationContract]
        Task<int> GetAudioInputEntryLevel(int auxInputNumber);

        /// <summary>
        /// Parameters match the AuxInputNumber and Level fields of AudioInputEntryLevelChanged;
        /// outputs use their own aux output numbers below.
        /// </summary>
        [OperationContract]
        Task SetAudioInputEntryLevel(int auxInputNumber, int level);

        [OperationContract]
        Task<int> GetAudioOutputEntryLevel(int auxOutputNumber);

        [OperationContract]
        Task SetAudioOutputEntryLevel(int auxOutputNumber, int level);

        [OperationContract]
        Task<AutoGainReduction> GetAutoGainReduction();

        [OperationContract]
        Task SetAutoGainReduction(AutoGainReduction value);

        [OperationContract]
        Task<DelegateSeatsWithDisabledDynamicsModel> GetDelegateSeatsWithDisabledDynamics();

        [OperationContract]
        Task SetDelegateSeatsWithDisabledDynamics(DelegateSeatsWithDisabledDynamicsModel value);

        [OperationContract]
        Task SetSensitivityOffset(int seatNumber, int sensitivityOffset);
    }
}
