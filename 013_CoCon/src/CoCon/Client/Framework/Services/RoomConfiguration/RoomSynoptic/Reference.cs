namespace CoCon.Client.Framework.Services.RoomConfiguration.RoomSynoptic {


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.RoomConfiguration.RoomSynoptic.IRoomSynopticService")]
    public interface IRoomSynopticService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomSynopticService/GetAllRoomSynoptics", ReplyAction="http://tempuri.org/IRoomSynopticService/GetAllRoomSynopticsResponse")]
        RoomSynoptic[] GetAllRoomSynoptics();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomSynopticService/GetAllRoomSynoptics", ReplyAction="http://tempuri.org/IRoomSynopticService/GetAllRoomSynopticsResponse")]
        System.Threading.Tasks.Task<RoomSynoptic[]> GetAllRoomSynopticsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomSynopticService/CreateRoomSynoptic", ReplyAction="http://tempuri.org/IRoomSynopticService/CreateRoomSynopticResponse")]
        RoomSynoptic CreateRoomSynoptic(string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomSynopticService/CreateRoomSynoptic", ReplyAction="http://tempuri.org/IRoomSynopticService/CreateRoomSynopticResponse")]
        System.Threading.Tasks.Task<RoomSynoptic> CreateRoomSynopticAsync(string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomSynopticService/RenameRoomSynoptic", ReplyAction="http://tempuri.org/IRoomSynopticService/RenameRoomSynopticResponse")]
        RoomSynoptic RenameRoomSynoptic(int id, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomSynopticService/RenameRoomSynoptic", ReplyAction="http://tempuri.org/IRoomSynopticService/RenameRoomSynopticResponse")]
        System.Threading.Tasks.Task<RoomSynoptic> RenameRoomSynopticAsync(int id, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomSynopticService/SaveRoomSynoptic", ReplyAction="http://tempuri.org/IRoomSynopticService/SaveRoomSynopticResponse")]
        RoomSynoptic SaveRoomSynoptic(RoomSynoptic synoptic);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomSynopticService/SaveRoomSynoptic", ReplyAction="http://tempuri.org/IRoomSynopticService/SaveRoomSynopticResponse")]
        System.Threading.Tasks.Task<RoomSynoptic> SaveRoomSynopticAsync(RoomSynoptic synoptic);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomSynopticService/RemoveRoomSynoptic", ReplyAction="http://tempuri.org/IRoomSynopticService/RemoveRoomSynopticResponse")]
        void RemoveRoomSynoptic(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomSynopticService/RemoveRoomSynoptic", ReplyAction="http://tempuri.org/IRoomSynopticService/RemoveRoomSynopticResponse")]
        System.Threading.Tasks.Task RemoveRoomSynopticAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomSynopticService/GetRoomSynoptic", ReplyAction="http://tempuri.org/IRoomSynopticService/GetRoomSynopticResponse")]
        RoomSynoptic GetRoomSynoptic(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomSynopticService/GetRoomSynoptic", ReplyAction="http://tempuri.org/IRoomSynopticService/GetRoomSynopticResponse")]
        System.Threading.Tasks.Task<RoomSynoptic> GetRoomSynopticAsync(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomSynopticService/UpdateMasterSynoptic", ReplyAction="http://tempuri.org/IRoomSynopticService/UpdateMasterSynopticResponse")]
        void UpdateMasterSynoptic();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomSynopticService/UpdateMasterSynoptic", ReplyAction="http://tempuri.org/IRoomSynopticService/UpdateMasterSynopticResponse")]
        System.Threading.Tasks.Task UpdateMasterSynopticAsync();
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SynopticNodeLabelLocation", Namespace="http://schemas.datacontract.org/2004/07/BelroVik.Synoptic.Models")]
    public enum SynopticNodeLabelLocation : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        below = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        above = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        left = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        right = 3,
    }
}
