namespace SolnoRia.ClientFramework.Services.Connection {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.Connection.IConnectionService")]
    public interface IConnectionService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConnectionService/GetSystemStatus", ReplyAction="http://tempuri.org/IConnectionService/GetSystemStatusResponse")]
        SystemStatus GetSystemStatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConnectionService/GetSystemStatus", ReplyAction="http://tempuri.org/IConnectionService/GetSystemStatusResponse")]
        System.Threading.Tasks.Task<SystemStatus> GetSystemStatusAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConnectionService/GetRoomName", ReplyAction="http://tempuri.org/IConnectionService/GetRoomNameResponse")]
        string GetRoomName();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConnectionService/GetRoomName", ReplyAction="http://tempuri.org/IConnectionService/GetRoomNameResponse")]
        System.Threading.Tasks.Task<string> GetRoomNameAsync();
    }
}
