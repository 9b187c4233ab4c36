namespace SolnoRia.ClientFramework.Services.RoomConfiguration {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AudioInputType", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum AudioInputType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Microphone = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BalancedAux = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnbalancedAux = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dante = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sine = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AudioOutputType", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum AudioOutputType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Speaker = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BalancedAux = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnbalancedAux = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dante = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Capability", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum Capability : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AudioRouting = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Discussion = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Video = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Interpretation = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Intercom = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Record = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nameplate = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Voting = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.RoomConfiguration.IRoomConfigurationService")]
    public interface IRoomConfigurationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/ChangeDesksPerBooth", ReplyAction="http://tempuri.org/IRoomConfigurationService/ChangeDesksPerBoothResponse")]
        void ChangeDesksPerBooth(int desksPerBooth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/ChangeDesksPerBooth", ReplyAction="http://tempuri.org/IRoomConfigurationService/ChangeDesksPerBoothResponse")]
        System.Threading.Tasks.Task ChangeDesksPerBoothAsync(int desksPerBooth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/ChangeSeatPriority", ReplyAction="http://tempuri.org/IRoomConfigurationService/ChangeSeatPriorityResponse")]
        void ChangeSeatPriority(int seatId, SeatPriority priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/ChangeSeatPriority", ReplyAction="http://tempuri.org/IRoomConfigurationService/ChangeSeatPriorityResponse")]
        System.Threading.Tasks.Task ChangeSeatPriorityAsync(int seatId, SeatPriority priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetRoom", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetRoomResponse")]
        Room GetRoom();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetRoom", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetRoomResponse")]
        System.Threading.Tasks.Task<Room> GetRoomAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/MoveNodeToBooth", ReplyAction="http://tempuri.org/IRoomConfigurationService/MoveNodeToBoothResponse")]
        void MoveNodeToBooth(int nodeId, int booth, int desk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/MoveNodeToBooth", ReplyAction="http://tempuri.org/IRoomConfigurationService/MoveNodeToBoothResponse")]
        System.Threading.Tasks.Task MoveNodeToBoothAsync(int nodeId, int booth, int desk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/RemoveNodeFromBooth", ReplyAction="http://tempuri.org/IRoomConfigurationService/RemoveNodeFromBoothResponse")]
        void RemoveNodeFromBooth(int nodeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/RemoveNodeFromBooth", ReplyAction="http://tempuri.org/IRoomConfigurationService/RemoveNodeFromBoothResponse")]
        System.Threading.Tasks.Task RemoveNodeFromBoothAsync(int nodeId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetDefaultNameplate", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetDefaultNameplateResponse")]
        byte[] GetDefaultNameplate();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetDefaultNameplate", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetDefaultNameplateResponse")]
        System.Threading.Tasks.Task<byte[]> GetDefaultNameplateAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/SaveDefaultNameplate", ReplyAction="http://tempuri.org/IRoomConfigurationService/SaveDefaultNameplateResponse")]
        void SaveDefaultNameplate(byte[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/SaveDefaultNameplate", ReplyAction="http://tempuri.org/IRoomConfigurationService/SaveDefaultNameplateResponse")]
        System.Threading.Tasks.Task SaveDefaultNameplateAsync(byte[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/RemoveDefaultNameplate", ReplyAction="http://tempuri.org/IRoomConfigurationService/RemoveDefaultNameplateResponse")]
        void RemoveDefaultNameplate();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/RemoveDefaultNameplate", ReplyAction="http://tempuri.org/IRoomConfigurationService/RemoveDefaultNameplateResponse")]
        System.Threading.Tasks.Task RemoveDefaultNameplateAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetDesksPerBooth", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetDesksPerBoothResponse")]
        int GetDesksPerBooth();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetDesksPerBooth", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetDesksPerBoothResponse")]
        System.Threading.Tasks.Task<int> GetDesksPerBoothAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetUnicosInterfaceLanguages", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetUnicosInterfaceLanguagesResponse")]
        UnicosInterfaceLanguage[] GetUnicosInterfaceLanguages();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetUnicosInterfaceLanguages", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetUnicosInterfaceLanguagesResponse")]
        System.Threading.Tasks.Task<UnicosInterfaceLanguage[]> GetUnicosInterfaceLanguagesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetSelectedUnicosInterfaceLanguage", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetSelectedUnicosInterfaceLanguageRe" +
            "sponse")]
        UnicosInterfaceLanguage GetSelectedUnicosInterfaceLanguage();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetSelectedUnicosInterfaceLanguage", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetSelectedUnicosInterfaceLanguageRe" +
            "sponse")]
        System.Threading.Tasks.Task<UnicosInterfaceLanguage> GetSelectedUnicosInterfaceLanguageAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/SaveUnicosInterfaceLanguage", ReplyAction="http://tempuri.org/IRoomConfigurationService/SaveUnicosInterfaceLanguageResponse")]
        void SaveUnicosInterfaceLanguage(int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/SaveUnicosInterfaceLanguage", ReplyAction="http://tempuri.org/IRoomConfigurationService/SaveUnicosInterfaceLanguageResponse")]
        System.Threading.Tasks.Task SaveUnicosInterfaceLanguageAsync(int id);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetUnicosTabConfigurations", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetUnicosTabConfigurationsResponse")]
        UnicosTabConfiguration[] GetUnicosTabConfigurations();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetUnicosTabConfigurations", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetUnicosTabConfigurationsResponse")]
        System.Threading.Tasks.Task<UnicosTabConfiguration[]> GetUnicosTabConfigurationsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/ChangeUnicosTabConfiguration", ReplyAction="http://tempuri.org/IRoomConfigurationService/ChangeUnicosTabConfigurationResponse")]
        void ChangeUnicosTabConfiguration(UnicosTabConfiguration c);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/ChangeUnicosTabConfiguration", ReplyAction="http://tempuri.org/IRoomConfigurationService/ChangeUnicosTabConfigurationResponse")]
        System.Threading.Tasks.Task ChangeUnicosTabConfigurationAsync(UnicosTabConfiguration c);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/ChangeSeatSensitivityOffset", ReplyAction="http://tempuri.org/IRoomConfigurationService/ChangeSeatSensitivityOffsetRespons" +
            "e")]
        void ChangeSeatSensitivityOffset(int nodeId, int sensitivityOffset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/ChangeSeatSensitivityOffset", ReplyAction="http://tempuri.org/IRoomConfigurationService/ChangeSeatSensitivityOffsetRespons" +
            "e")]
        System.Threading.Tasks.Task ChangeSeatSensitivityOffsetAsync(int nodeId, int sensitivityOffset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/ChangeSeatCapability", ReplyAction="http://tempuri.org/IRoomConfigurationService/ChangeSeatCapabilityResponse")]
        void ChangeSeatCapability(int seatNumber, SeatCapability seatCapability, bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/ChangeSeatCapability", ReplyAction="http://tempuri.org/IRoomConfigurationService/ChangeSeatCapabilityResponse")]
        System.Threading.Tasks.Task ChangeSeatCapabilityAsync(int seatNumber, SeatCapability seatCapability, bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetSeatSensitivityOffsets", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetSeatSensitivityOffsetsRespon" +
            "se")]
        SeatSensitivityOffset[] GetSeatSensitivityOffsets();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetSeatSensitivityOffsets", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetSeatSensitivityOffsetsRespon" +
            "se")]
        System.Threading.Tasks.Task<SeatSensitivityOffset[]> GetSeatSensitivityOffsetsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetRoomConfiguration", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetRoomConfigurationResponse")]
        RoomConfiguration GetRoomConfiguration();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetRoomConfiguration", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetRoomConfigurationResponse")]
        System.Threading.Tasks.Task<RoomConfiguration> GetRoomConfigurationAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/SaveRoomConfiguration", ReplyAction="http://tempuri.org/IRoomConfigurationService/SaveRoomConfigurationResponse")]
        void SaveRoomConfiguration(RoomConfiguration configuration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/SaveRoomConfiguration", ReplyAction="http://tempuri.org/IRoomConfigurationService/SaveRoomConfigurationResponse")]
        System.Threading.Tasks.Task SaveRoomConfigurationAsync(RoomConfiguration configuration);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SeatCapability", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum SeatCapability : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AudioRouting = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Discussion = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Video = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Interpretation = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Intercom = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Record = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nameplate = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SeatPriority", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum SeatPriority : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delegate = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Vip = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Chairman = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnicosTab", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum UnicosTab : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Home = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Discussion = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Agenda = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delegates = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Voting = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Documents = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Messages = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Web = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Services = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Configuration = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Intercom = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Video = 12,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VideoInputType", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum VideoInputType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Webcam = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InputBox = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SDI = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VideoOutputType", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum VideoOutputType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ID = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MMU = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delu = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OutputBox = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SDI = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 5,
    }
}
