using System;
using System.Threading.Tasks;

namespace CoCon.Client.Framework.Services.AudioRouting
{
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "Services.AudioRouting.IAudioRoutingService")]
    public interface IAudioRoutingService
    {
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetMaximumNumberOfLanguageChannels", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetMaximumNumberOfLanguageChannelsResponse")]
        int GetMaximumNumberOfLanguageChannels();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetMaximumNumberOfLanguageChannels", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetMaximumNumberOfLanguageChannelsResponse")]
        System.Threading.Tasks.Task<int> GetMaximumNumberOfLanguageChannelsAsync();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/SetMaximumNumberOfLanguageChannels", ReplyAction = "http://tempuri.org/IAudioRoutingService/SetMaximumNumberOfLanguageChannelsResponse")]
        void SetMaximumNumberOfLanguageChannels(int max);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/SetMaximumNumberOfLanguageChannels", ReplyAction = "http://tempuri.org/IAudioRoutingService/SetMaximumNumberOfLanguageChannelsResponse")]
        System.Threading.Tasks.Task SetMaximumNumberOfLanguageChannelsAsync(int max);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetAudioRoutingConfigurations", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetAudioRoutingConfigurationsResponse")]
        AudioRoutingDescription[] GetAudioRoutingConfigurations();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetAudioRoutingConfigurations", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetAudioRoutingConfigurationsResponse")]
        System.Threading.Tasks.Task<AudioRoutingDescription[]> GetAudioRoutingConfigurationsAsync();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetAudioRoutingConfiguration", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetAudioRoutingConfigurationResponse")]
        AudioRoutingConfiguration GetAudioRoutingConfiguration(int id);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetAudioRoutingConfiguration", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetAudioRoutingConfigurationResponse")]
        System.Threading.Tasks.Task<AudioRoutingConfiguration> GetAudioRoutingConfigurationAsync(int id);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/CreateAudioRoutingConfiguration", ReplyAction = "http://tempuri.org/IAudioRoutingService/CreateAudioRoutingConfigurationResponse")]
        AudioRoutingDescription CreateAudioRoutingConfiguration(string name);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/CreateAudioRoutingConfiguration", ReplyAction = "http://tempuri.org/IAudioRoutingService/CreateAudioRoutingConfigurationResponse")]
        System.Threading.Tasks.Task<AudioRoutingDescription> CreateAudioRoutingConfigurationAsync(string name);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/UpdateAudioRoutingConfiguration", ReplyAction = "http://tempuri.org/IAudioRoutingService/UpdateAudioRoutingConfigurationResponse")]
        AudioRoutingConfiguration UpdateAudioRoutingConfiguration(AudioRoutingConfiguration configuration);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/UpdateAudioRoutingConfiguration", ReplyAction = "http://tempuri.org/IAudioRoutingService/UpdateAudioRoutingConfigurationResponse")]
        System.Threading.Tasks.Task<AudioRoutingConfiguration> UpdateAudioRoutingConfigurationAsync(AudioRoutingConfiguration configuration);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/DeleteAudioRoutingConfiguration", ReplyAction = "http://tempuri.org/IAudioRoutingService/DeleteAudioRoutingConfigurationResponse")]
        void DeleteAudioRoutingConfiguration(int id);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/DeleteAudioRoutingConfiguration", ReplyAction = "http://tempuri.org/IAudioRoutingService/DeleteAudioRoutingConfigurationResponse")]
        System.Threading.Tasks.Task DeleteAudioRoutingConfigurationAsync(int id);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetActiveConfiguration", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetActiveConfigurationResponse")]
        AudioRoutingConfiguration GetActiveConfiguration();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetActiveConfiguration", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetActiveConfigurationResponse")]
        System.Threading.Tasks.Task<AudioRoutingConfiguration> GetActiveConfigurationAsync();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/ChangeActiveConfiguration", ReplyAction = "http://tempuri.org/IAudioRoutingService/ChangeActiveConfigurationResponse")]
        void ChangeActiveConfiguration(int id);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/ChangeActiveConfiguration", ReplyAction = "http://tempuri.org/IAudioRoutingService/ChangeActiveConfigurationResponse")]
        System.Threading.Tasks.Task ChangeActiveConfigurationAsync(int id);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/SaveActiveConfiguration", ReplyAction = "http://tempuri.org/IAudioRoutingService/SaveActiveConfigurationResponse")]
        void SaveActiveConfiguration(string name, string description);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/SaveActiveConfiguration", ReplyAction = "http://tempuri.org/IAudioRoutingService/SaveActiveConfigurationResponse")]
        System.Threading.Tasks.Task SaveActiveConfigurationAsync(string name, string description);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetAvailableAudioInputs", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetAvailableAudioInputsResponse")]
        AudioInput[] GetAvailableAudioInputs();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetAvailableAudioInputs", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetAvailableAudioInputsResponse")]
        System.Threading.Tasks.Task<AudioInput[]> GetAvailableAudioInputsAsync();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetAvailableAudioOutputs", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetAvailableAudioOutputsResponse")]
        AudioOutput[] GetAvailableAudioOutputs();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetAvailableAudioOutputs", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetAvailableAudioOutputsResponse")]
        System.Threading.Tasks.Task<AudioOutput[]> GetAvailableAudioOutputsAsync();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/SetAudioRoutingInputNodeState", ReplyAction = "http://tempuri.org/IAudioRoutingService/SetAudioRoutingInputNodeStateResponse")]
        void SetAudioRoutingInputNodeState(string systemChannel, AudioRoutingNode node);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/SetAudioRoutingInputNodeState", ReplyAction = "http://tempuri.org/IAudioRoutingService/SetAudioRoutingInputNodeStateResponse")]
        System.Threading.Tasks.Task SetAudioRoutingInputNodeStateAsync(string systemChannel, AudioRoutingNode node);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetAudioInputEntryLevel", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetAudioInputEntryLevelResponse")]
        int GetAudioInputEntryLevel(int auxInputNumber);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetAudioInputEntryLevel", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetAudioInputEntryLevelResponse")]
        System.Threading.Tasks.Task<int> GetAudioInputEntryLevelAsync(int auxInputNumber);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/SetAudioInputEntryLevel", ReplyAction = "http://tempuri.org/IAudioRoutingService/SetAudioInputEntryLevelResponse")]
        void SetAudioInputEntryLevel(int auxInputNumber, int level);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/SetAudioInputEntryLevel", ReplyAction = "http://tempuri.org/IAudioRoutingService/SetAudioInputEntryLevelResponse")]
        System.Threading.Tasks.Task SetAudioInputEntryLevelAsync(int auxInputNumber, int level);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetAudioOutputEntryLevel", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetAudioOutputEntryLevelResponse")]
        int GetAudioOutputEntryLevel(int auxOutputNumber);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetAudioOutputEntryLevel", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetAudioOutputEntryLevelResponse")]
        System.Threading.Tasks.Task<int> GetAudioOutputEntryLevelAsync(int auxOutputNumber);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/SetAudioOutputEntryLevel", ReplyAction = "http://tempuri.org/IAudioRoutingService/SetAudioOutputEntryLevelResponse")]
        void SetAudioOutputEntryLevel(int auxOutputNumber, int level);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/SetAudioOutputEntryLevel", ReplyAction = "http://tempuri.org/IAudioRoutingService/SetAudioOutputEntryLevelResponse")]
        System.Threading.Tasks.Task SetAudioOutputEntryLevelAsync(int auxOutputNumber, int level);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetAutoGainReduction", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetAutoGainReductionResponse")]
        AutoGainReduction GetAutoGainReduction();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetAutoGainReduction", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetAutoGainReductionResponse")]
        System.Threading.Tasks.Task<AutoGainReduction> GetAutoGainReductionAsync();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/SetAutoGainReduction", ReplyAction = "http://tempuri.org/IAudioRoutingService/SetAutoGainReductionResponse")]
        void SetAutoGainReduction(AutoGainReduction value);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/SetAutoGainReduction", ReplyAction = "http://tempuri.org/IAudioRoutingService/SetAutoGainReductionResponse")]
        System.Threading.Tasks.Task SetAutoGainReductionAsync(AutoGainReduction value);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetDelegateSeatsWithDisabledDynamics", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetDelegateSeatsWithDisabledDynamicsResponse")]
        DelegateSeatsWithDisabledDynamicsModel GetDelegateSeatsWithDisabledDynamics();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/GetDelegateSeatsWithDisabledDynamics", ReplyAction = "http://tempuri.org/IAudioRoutingService/GetDelegateSeatsWithDisabledDynamicsResponse")]
        System.Threading.Tasks.Task<DelegateSeatsWithDisabledDynamicsModel> GetDelegateSeatsWithDisabledDynamicsAsync();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/SetDelegateSeatsWithDisabledDynamics", ReplyAction = "http://tempuri.org/IAudioRoutingService/SetDelegateSeatsWithDisabledDynamicsResponse")]
        void SetDelegateSeatsWithDisabledDynamics(DelegateSeatsWithDisabledDynamicsModel value);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/SetDelegateSeatsWithDisabledDynamics", ReplyAction = "http://tempuri.org/IAudioRoutingService/SetDelegateSeatsWithDisabledDynamicsResponse")]
        System.Threading.Tasks.Task SetDelegateSeatsWithDisabledDynamicsAsync(DelegateSeatsWithDisabledDynamicsModel value);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/SetSensitivityOffset", ReplyAction = "http://tempuri.org/IAudioRoutingService/SetSensitivityOffsetResponse")]
        void SetSensitivityOffset(int seatNumber, int sensitivityOffset);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAudioRoutingService/SetSensitivityOffset", ReplyAction = "http://tempuri.org/IAudioRoutingService/SetSensitivityOffsetResponse")]
        System.Threading.Tasks.Task SetSensitivityOffsetAsync(int seatNumber, int sensitivityOffset);
    }
}
