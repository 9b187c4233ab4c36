namespace CoCon.Client.Framework.Services.Interpretation
{
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContract(ConfigurationName = "Services.Interpretation.IInterpretationService")]
    public interface IInterpretationService
    {
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetLanguages", ReplyAction = "http://tempuri.org/IInterpretationService/GetLanguagesResponse")]
        Language[] GetLanguages();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetLanguages", ReplyAction = "http://tempuri.org/IInterpretationService/GetLanguagesResponse")]
        System.Threading.Tasks.Task<Language[]> GetLanguagesAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/SaveLanguages", ReplyAction = "http://tempuri.org/IInterpretationService/SaveLanguagesResponse")]
        void SaveLanguages(Language[] languages);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/SaveLanguages", ReplyAction = "http://tempuri.org/IInterpretationService/SaveLanguagesResponse")]
        System.Threading.Tasks.Task SaveLanguagesAsync(Language[] languages);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetInterpretationConfigurations", ReplyAction = "http://tempuri.org/IInterpretationService/GetInterpretationConfigurationsResponse")]
        InterpretationConfigurationDescription[] GetInterpretationConfigurations();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetInterpretationConfigurations", ReplyAction = "http://tempuri.org/IInterpretationService/GetInterpretationConfigurationsResponse")]
        System.Threading.Tasks.Task<InterpretationConfigurationDescription[]> GetInterpretationConfigurationsAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetInterpretationConfiguration", ReplyAction = "http://tempuri.org/IInterpretationService/GetInterpretationConfigurationResponse")]
        InterpretationConfiguration GetInterpretationConfiguration(int id);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetInterpretationConfiguration", ReplyAction = "http://tempuri.org/IInterpretationService/GetInterpretationConfigurationResponse")]
        System.Threading.Tasks.Task<InterpretationConfiguration> GetInterpretationConfigurationAsync(int id);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/CreateInterpretationConfiguration", ReplyAction = "http://tempuri.org/IInterpretationService/CreateInterpretationConfigurationResponse")]
        InterpretationConfiguration CreateInterpretationConfiguration(InterpretationConfiguration config);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/CreateInterpretationConfiguration", ReplyAction = "http://tempuri.org/IInterpretationService/CreateInterpretationConfigurationResponse")]
        System.Threading.Tasks.Task<InterpretationConfiguration> CreateInterpretationConfigurationAsync(InterpretationConfiguration config);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/UpdateInterpretationConfiguration", ReplyAction = "http://tempuri.org/IInterpretationService/UpdateInterpretationConfigurationResponse")]
        InterpretationConfiguration UpdateInterpretationConfiguration(InterpretationConfiguration config);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/UpdateInterpretationConfiguration", ReplyAction = "http://tempuri.org/IInterpretationService/UpdateInterpretationConfigurationResponse")]
        System.Threading.Tasks.Task<InterpretationConfiguration> UpdateInterpretationConfigurationAsync(InterpretationConfiguration config);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/DeleteInterpretationConfiguration", ReplyAction = "http://tempuri.org/IInterpretationService/DeleteInterpretationConfigurationResponse")]
        void DeleteInterpretationConfiguration(int id);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/DeleteInterpretationConfiguration", ReplyAction = "http://tempuri.org/IInterpretationService/DeleteInterpretationConfigurationResponse")]
        System.Threading.Tasks.Task DeleteInterpretationConfigurationAsync(int id);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetActiveConfiguration", ReplyAction = "http://tempuri.org/IInterpretationService/GetActiveConfigurationResponse")]
        InterpretationConfiguration GetActiveConfiguration();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetActiveConfiguration", ReplyAction = "http://tempuri.org/IInterpretationService/GetActiveConfigurationResponse")]
        System.Threading.Tasks.Task<InterpretationConfiguration> GetActiveConfigurationAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/ChangeActiveConfiguration", ReplyAction = "http://tempuri.org/IInterpretationService/ChangeActiveConfigurationResponse")]
        void ChangeActiveConfiguration(int id);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/ChangeActiveConfiguration", ReplyAction = "http://tempuri.org/IInterpretationService/ChangeActiveConfigurationResponse")]
        System.Threading.Tasks.Task ChangeActiveConfigurationAsync(int id);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetDeskStates", ReplyAction = "http://tempuri.org/IInterpretationService/GetDeskStatesResponse")]
        DeskState[] GetDeskStates();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetDeskStates", ReplyAction = "http://tempuri.org/IInterpretationService/GetDeskStatesResponse")]
        System.Threading.Tasks.Task<DeskState[]> GetDeskStatesAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetChannelQualities", ReplyAction = "http://tempuri.org/IInterpretationService/GetChannelQualitiesResponse")]
        ChannelQuality[] GetChannelQualities();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetChannelQualities", ReplyAction = "http://tempuri.org/IInterpretationService/GetChannelQualitiesResponse")]
        System.Threading.Tasks.Task<ChannelQuality[]> GetChannelQualitiesAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetChannelListeners", ReplyAction = "http://tempuri.org/IInterpretationService/GetChannelListenersResponse")]
        ChannelListeners[] GetChannelListeners();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetChannelListeners", ReplyAction = "http://tempuri.org/IInterpretationService/GetChannelListenersResponse")]
        System.Threading.Tasks.Task<ChannelListeners[]> GetChannelListenersAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/SendMessage", ReplyAction = "http://tempuri.org/IInterpretationService/SendMessageResponse")]
        void SendMessage(string message, bool beep, int[] booths);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/SendMessage", ReplyAction = "http://tempuri.org/IInterpretationService/SendMessageResponse")]
        System.Threading.Tasks.Task SendMessageAsync(string message, bool beep, int[] booths);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetFloorName", ReplyAction = "http://tempuri.org/IInterpretationService/GetFloorNameResponse")]
        string GetFloorName();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetFloorName", ReplyAction = "http://tempuri.org/IInterpretationService/GetFloorNameResponse")]
        System.Threading.Tasks.Task<string> GetFloorNameAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/SetFloorName", ReplyAction = "http://tempuri.org/IInterpretationService/SetFloorNameResponse")]
        string SetFloorName(string name);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/SetFloorName", ReplyAction = "http://tempuri.org/IInterpretationService/SetFloorNameResponse")]
        System.Threading.Tasks.Task<string> SetFloorNameAsync(string name);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetAutoFloorState", ReplyAction = "http://tempuri.org/IInterpretationService/GetAutoFloorStateResponse")]
        AutoFloorState GetAutoFloorState();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/GetAutoFloorState", ReplyAction = "http://tempuri.org/IInterpretationService/GetAutoFloorStateResponse")]
        System.Threading.Tasks.Task<AutoFloorState> GetAutoFloorStateAsync();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/ResetInterpretationConfiguration", ReplyAction = "http://tempuri.org/IInterpretationService/ResetInterpretationConfigurationResponse")]
        void ResetInterpretationConfiguration(int id);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IInterpretationService/ResetInterpretationConfiguration", ReplyAction = "http://tempuri.org/IInterpretationService/ResetInterpretationConfigurationResponse")]
        System.Threading.Tasks.Task ResetInterpretationConfigurationAsync(int id);
    }
}
