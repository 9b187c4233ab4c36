using System;
using System.Threading.Tasks;

namespace CoCon.Client.Framework.Services.Connection
{
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "Services.Connection.IConnectionService")]
    public interface IConnectionService
    {

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConnectionService/GetSystemStatus", ReplyAction = "http://tempuri.org/IConnectionService/GetSystemStatusResponse")]
        SystemStatus GetSystemStatus();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConnectionService/GetSystemStatus", ReplyAction = "http://tempuri.org/IConnectionService/GetSystemStatusResponse")]
        System.Threading.Tasks.Task<SystemStatus> GetSystemStatusAsync();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConnectionService/GetRoomName", ReplyAction = "http://tempuri.org/IConnectionService/GetRoomNameResponse")]
        string GetRoomName();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConnectionService/GetRoomName", ReplyAction = "http://tempuri.org/IConnectionService/GetRoomNameResponse")]
        System.Threading.Tasks.Task<string> GetRoomNameAsync();
    }

    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public partial class ConnectionServiceClient : ClientBase<IConnectionService>, IConnectionService
    {
        public ConnectionServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        public SystemStatus GetSystemStatus() => Channel.GetSystemStatus();

        public Task<SystemStatus> GetSystemStatusAsync() => Channel.GetSystemStatusAsync();

        public string GetRoomName() => Channel.GetRoomName();

        public Task<string> GetRoomNameAsync() => Channel.GetRoomNameAsync();
    }
}
