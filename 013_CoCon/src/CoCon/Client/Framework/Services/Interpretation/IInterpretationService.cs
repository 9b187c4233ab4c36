namespace CoCon.Client.Framework.Services.Interpretation
{
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    // The room service names its operations in lower camel case, in its models' namespace. The client proxy sends an
    // XAsync call as X (Mono's WCF does not pair them), so only X carries the operation's name.
    [System.ServiceModel.ServiceContract(Namespace = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models", ConfigurationName = "Services.Interpretation.IInterpretationService")]
    public interface IInterpretationService
    {
        [System.ServiceModel.OperationContract(Name = "getLanguages")]
        Language[] GetLanguages();

        [System.ServiceModel.OperationContract(Action = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getLanguages", ReplyAction = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getLanguagesResponse")]
        System.Threading.Tasks.Task<Language[]> GetLanguagesAsync();

        [System.ServiceModel.OperationContract(Name = "saveLanguages")]
        void SaveLanguages(Language[] languages);

        [System.ServiceModel.OperationContract(Action = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/saveLanguages", ReplyAction = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/saveLanguagesResponse")]
        System.Threading.Tasks.Task SaveLanguagesAsync(Language[] languages);

        [System.ServiceModel.OperationContract(Name = "getInterpretationConfigurations")]
        InterpretationConfigurationDescription[] GetInterpretationConfigurations();

        [System.ServiceModel.OperationContract(Action = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getInterpretationConfigurations", ReplyAction = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getInterpretationConfigurationsResponse")]
        System.Threading.Tasks.Task<InterpretationConfigurationDescription[]> GetInterpretationConfigurationsAsync();

        [System.ServiceModel.OperationContract(Name = "getInterpretationConfiguration")]
        InterpretationConfiguration GetInterpretationConfiguration(int id);

        [System.ServiceModel.OperationContract(Action = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getInterpretationConfiguration", ReplyAction = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getInterpretationConfigurationResponse")]
        System.Threading.Tasks.Task<InterpretationConfiguration> GetInterpretationConfigurationAsync(int id);

        [System.ServiceModel.OperationContract(Name = "createInterpretationConfiguration")]
        InterpretationConfiguration CreateInterpretationConfiguration(InterpretationConfiguration config);

        [System.ServiceModel.OperationContract(Action = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/createInterpretationConfiguration", ReplyAction = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/createInterpretationConfigurationResponse")]
        System.Threading.Tasks.Task<InterpretationConfiguration> CreateInterpretationConfigurationAsync(InterpretationConfiguration config);

        [System.ServiceModel.OperationContract(Name = "updateInterpretationConfiguration")]
        InterpretationConfiguration UpdateInterpretationConfiguration(InterpretationConfiguration config);

        [System.ServiceModel.OperationContract(Action = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/updateInterpretationConfiguration", ReplyAction = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/updateInterpretationConfigurationResponse")]
        System.Threading.Tasks.Task<InterpretationConfiguration> UpdateInterpretationConfigurationAsync(InterpretationConfiguration config);

        [System.ServiceModel.OperationContract(Name = "deleteInterpretationConfiguration")]
        void DeleteInterpretationConfiguration(int id);

        [System.ServiceModel.OperationContract(Action = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/deleteInterpretationConfiguration", ReplyAction = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/deleteInterpretationConfigurationResponse")]
        System.Threading.Tasks.Task DeleteInterpretationConfigurationAsync(int id);

        [System.ServiceModel.OperationContract(Name = "getActiveConfiguration")]
        InterpretationConfiguration GetActiveConfiguration();

        [System.ServiceModel.OperationContract(Action = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getActiveConfiguration", ReplyAction = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getActiveConfigurationResponse")]
        System.Threading.Tasks.Task<InterpretationConfiguration> GetActiveConfigurationAsync();

        [System.ServiceModel.OperationContract(Name = "changeActiveConfiguration")]
        void ChangeActiveConfiguration(int id);

        [System.ServiceModel.OperationContract(Action = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/changeActiveConfiguration", ReplyAction = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/changeActiveConfigurationResponse")]
        System.Threading.Tasks.Task ChangeActiveConfigurationAsync(int id);

        [System.ServiceModel.OperationContract(Name = "getDeskStates")]
        DeskState[] GetDeskStates();

        [System.ServiceModel.OperationContract(Action = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getDeskStates", ReplyAction = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getDeskStatesResponse")]
        System.Threading.Tasks.Task<DeskState[]> GetDeskStatesAsync();

        [System.ServiceModel.OperationContract(Name = "getChannelQualities")]
        ChannelQuality[] GetChannelQualities();

        [System.ServiceModel.OperationContract(Action = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getChannelQualities", ReplyAction = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getChannelQualitiesResponse")]
        System.Threading.Tasks.Task<ChannelQuality[]> GetChannelQualitiesAsync();

        [System.ServiceModel.OperationContract(Name = "getChannelListeners")]
        ChannelListeners[] GetChannelListeners();

        [System.ServiceModel.OperationContract(Action = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getChannelListeners", ReplyAction = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getChannelListenersResponse")]
        System.Threading.Tasks.Task<ChannelListeners[]> GetChannelListenersAsync();

        [System.ServiceModel.OperationContract(Name = "sendMessage")]
        void SendMessage(string message, bool beep, int[] booths);

        [System.ServiceModel.OperationContract(Action = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/sendMessage", ReplyAction = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/sendMessageResponse")]
        System.Threading.Tasks.Task SendMessageAsync(string message, bool beep, int[] booths);

        [System.ServiceModel.OperationContract(Name = "getFloorName")]
        string GetFloorName();

        [System.ServiceModel.OperationContract(Action = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getFloorName", ReplyAction = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getFloorNameResponse")]
        System.Threading.Tasks.Task<string> GetFloorNameAsync();

        [System.ServiceModel.OperationContract(Name = "setFloorName")]
        string SetFloorName(string name);

        [System.ServiceModel.OperationContract(Action = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/setFloorName", ReplyAction = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/setFloorNameResponse")]
        System.Threading.Tasks.Task<string> SetFloorNameAsync(string name);

        [System.ServiceModel.OperationContract(Name = "getAutoFloorState")]
        AutoFloorState GetAutoFloorState();

        [System.ServiceModel.OperationContract(Action = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getAutoFloorState", ReplyAction = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/getAutoFloorStateResponse")]
        System.Threading.Tasks.Task<AutoFloorState> GetAutoFloorStateAsync();

        [System.ServiceModel.OperationContract(Name = "resetInterpretationConfiguration")]
        void ResetInterpretationConfiguration(int id);

        [System.ServiceModel.OperationContract(Action = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/resetInterpretationConfiguration", ReplyAction = "http://schemas.datacontract.org/2004/07/CoCon.Interpretation.Models/IInterpretationService/resetInterpretationConfigurationResponse")]
        System.Threading.Tasks.Task ResetInterpretationConfigurationAsync(int id);
    }
}
