namespace SolnoRia.Processor.Services.AudioRouting
{
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.Xml.Serialization;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AudioRoutingServiceClient : System.ServiceModel.ClientBase<IAudioRoutingService>, IAudioRoutingService
    {
        public AudioRoutingServiceClient()
        {
        }
        
        public AudioRoutingServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public AudioRoutingServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public AudioRoutingServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public AudioRoutingServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        public int GetMaximumNumberOfLanguageChannels()
        {
            return base.Channel.GetMaximumNumberOfLanguageChannels();
        }
        
        public System.Threading.Tasks.Task<int> GetMaximumNumberOfLanguageChannelsAsync()
        {
            return base.Channel.GetMaximumNumberOfLanguageChannelsAsync();
        }
        
        public void SetMaximumNumberOfLanguageChannels(int max)
        {
            base.Channel.SetMaximumNumberOfLanguageChannels(max);
        }
        
        public System.Threading.Tasks.Task SetMaximumNumberOfLanguageChannelsAsync(int max)
        {
            return base.Channel.SetMaximumNumberOfLanguageChannelsAsync(max);
        }
        
        public AudioRoutingDescription[] GetAudioRoutingConfigurations()
        {
            return base.Channel.GetAudioRoutingConfigurations();
        }
        
        public System.Threading.Tasks.Task<AudioRoutingDescription[]> GetAudioRoutingConfigurationsAsync()
        {
            return base.Channel.GetAudioRoutingConfigurationsAsync();
        }
        
        public AudioRoutingConfiguration GetAudioRoutingConfiguration(int id)
        {
            return base.Channel.GetAudioRoutingConfiguration(id);
        }
        
        public System.Threading.Tasks.Task<AudioRoutingConfiguration> GetAudioRoutingConfigurationAsync(int id)
        {
            return base.Channel.GetAudioRoutingConfigurationAsync(id);
        }
        
        public AudioRoutingDescription CreateAudioRoutingConfiguration(string name)
        {
            return base.Channel.CreateAudioRoutingConfiguration(name);
        }
        
        public System.Threading.Tasks.Task<AudioRoutingDescription> CreateAudioRoutingConfigurationAsync(string name)
        {
            return base.Channel.CreateAudioRoutingConfigurationAsync(name);
        }
        
        public AudioRoutingConfiguration UpdateAudioRoutingConfiguration(AudioRoutingConfiguration configuration)
        {
            return base.Channel.UpdateAudioRoutingConfiguration(configuration);
        }
        
        public System.Threading.Tasks.Task<AudioRoutingConfiguration> UpdateAudioRoutingConfigurationAsync(AudioRoutingConfiguration configuration)
        {
            return base.Channel.UpdateAudioRoutingConfigurationAsync(configuration);
        }
        
        public void DeleteAudioRoutingConfiguration(int id)
        {
            base.Channel.DeleteAudioRoutingConfiguration(id);
        }
        
        public System.Threading.Tasks.Task DeleteAudioRoutingConfigurationAsync(int id)
        {
            return base.Channel.DeleteAudioRoutingConfigurationAsync(id);
        }
        
        public AudioRoutingConfiguration GetActiveConfiguration()
        {
            return base.Channel.GetActiveConfiguration();
        }
        
        public System.Threading.Tasks.Task<AudioRoutingConfiguration> GetActiveConfigurationAsync()
        {
            return base.Channel.GetActiveConfigurationAsync();
        }
        
        public void ChangeActiveConfiguration(int id)
        {
            base.Channel.ChangeActiveConfiguration(id);
        }
        
        public System.Threading.Tasks.Task ChangeActiveConfigurationAsync(int id)
        {
            return base.Channel.ChangeActiveConfigurationAsync(id);
        }
        
        public void SaveActiveConfiguration(string name, string description)
        {
            base.Channel.SaveActiveConfiguration(name, description);
        }
        
        public System.Threading.Tasks.Task SaveActiveConfigurationAsync(string name, string description)
        {
            return base.Channel.SaveActiveConfigurationAsync(name, description);
        }
        
        public AudioInput[] GetAvailableAudioInputs()
        {
            return base.Channel.GetAvailableAudioInputs();
        }
        
        public System.Threading.Tasks.Task<AudioInput[]> GetAvailableAudioInputsAsync()
        {
            return base.Channel.GetAvailableAudioInputsAsync();
        }
        
        public AudioOutput[] GetAvailableAudioOutputs()
        {
            return base.Channel.GetAvailableAudioOutputs();
        }
        
        public System.Threading.Tasks.Task<AudioOutput[]> GetAvailableAudioOutputsAsync()
        {
            return base.Channel.GetAvailableAudioOutputsAsync();
        }
        
        public void SetAudioRoutingInputNodeState(string systemChannel, AudioRoutingNode node)
        {
            base.Channel.SetAudioRoutingInputNodeState(systemChannel, node);
        }
        
        public System.Threading.Tasks.Task SetAudioRoutingInputNodeStateAsync(string systemChannel, AudioRoutingNode node)
        {
            return base.Channel.SetAudioRoutingInputNodeStateAsync(systemChannel, node);
        }
        
        public int GetAudioInputEntryLevel(int auxInputNumber)
        {
            return base.Channel.GetAudioInputEntryLevel(auxInputNumber);
        }
        
        public System.Threading.Tasks.Task<int> GetAudioInputEntryLevelAsync(int auxInputNumber)
        {
            return base.Channel.GetAudioInputEntryLevelAsync(auxInputNumber);
        }
        
        public void SetAudioInputEntryLevel(int auxInputNumber, int level)
        {
            base.Channel.SetAudioInputEntryLevel(auxInputNumber, level);
        }
        
        public System.Threading.Tasks.Task SetAudioInputEntryLevelAsync(int auxInputNumber, int level)
        {
            return base.Channel.SetAudioInputEntryLevelAsync(auxInputNumber, level);
        }
        
        public int GetAudioOutputEntryLevel(int auxOutputNumber)
        {
            return base.Channel.GetAudioOutputEntryLevel(auxOutputNumber);
        }
        
        public System.Threading.Tasks.Task<int> GetAudioOutputEntryLevelAsync(int auxOutputNumber)
        {
            return base.Channel.GetAudioOutputEntryLevelAsync(auxOutputNumber);
        }
        
        public void SetAudioOutputEntryLevel(int auxOutputNumber, int level)
        {
            base.Channel.SetAudioOutputEntryLevel(auxOutputNumber, level);
        }
        
        public System.Threading.Tasks.Task SetAudioOutputEntryLevelAsync(int auxOutputNumber, int level)
        {
            return base.Channel.SetAudioOutputEntryLevelAsync(auxOutputNumber, level);
        }
        
        public AutoGainReduction GetAutoGainReduction()
        {
            return base.Channel.GetAutoGainReduction();
        }
        
        public System.Threading.Tasks.Task<AutoGainReduction> GetAutoGainReductionAsync()
        {
            return base.Channel.GetAutoGainReductionAsync();
        }
        
        public void SetAutoGainReduction(AutoGainReduction value)
        {
            base.Channel.SetAutoGainReduction(value);
        }
        
        public System.Threading.Tasks.Task SetAutoGainReductionAsync(AutoGainReduction value)
        {
            return base.Channel.SetAutoGainReductionAsync(value);
        }
        
        public DelegateSeatsWithDisabledDynamicsModel GetDelegateSeatsWithDisabledDynamics()
        {
            return base.Channel.GetDelegateSeatsWithDisabledDynamics();
        }
        
        public System.Threading.Tasks.Task<DelegateSeatsWithDisabledDynamicsModel> GetDelegateSeatsWithDisabledDynamicsAsync()
        {
            return base.Channel.GetDelegateSeatsWithDisabledDynamicsAsync();
        }
        
        public void SetDelegateSeatsWithDisabledDynamics(DelegateSeatsWithDisabledDynamicsModel value)
        {
            base.Channel.SetDelegateSeatsWithDisabledDynamics(value);
        }
        
        public System.Threading.Tasks.Task SetDelegateSeatsWithDisabledDynamicsAsync(DelegateSeatsWithDisabledDynamicsModel value)
        {
            return base.Channel.SetDelegateSeatsWithDisabledDynamicsAsync(value);
        }
        
        public void SetSensitivityOffset(int seatNumber, int sensitivityOffset)
        {
            base.Channel.SetSensitivityOffset(seatNumber, sensitivityOffset);
        }
        
        public System.Threading.Tasks.Task SetSensitivityOffsetAsync(int seatNumber, int sensitivityOffset)
        {
            return base.Channel.SetSensitivityOffsetAsync(seatNumber, sensitivityOffset);
        }
    }
}
