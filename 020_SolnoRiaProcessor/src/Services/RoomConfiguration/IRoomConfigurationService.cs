namespace SolnoRia.Processor.Services.RoomConfiguration {
    using SolnoRia.ClientFramework.Services.RoomConfiguration;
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
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetSelectedUnicosInterfaceLanguage", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetSelectedUnicosInterfaceLanguageResponse")]
        UnicosInterfaceLanguage GetSelectedUnicosInterfaceLanguage();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetSelectedUnicosInterfaceLanguage", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetSelectedUnicosInterfaceLanguageResponse")]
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
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/ChangeSeatSensitivityOffset", ReplyAction="http://tempuri.org/IRoomConfigurationService/ChangeSeatSensitivityOffsetResponse")]
        void ChangeSeatSensitivityOffset(int nodeId, int sensitivityOffset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/ChangeSeatSensitivityOffset", ReplyAction="http://tempuri.org/IRoomConfigurationService/ChangeSeatSensitivityOffsetResponse")]
        System.Threading.Tasks.Task ChangeSeatSensitivityOffsetAsync(int nodeId, int sensitivityOffset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/ChangeSeatCapability", ReplyAction="http://tempuri.org/IRoomConfigurationService/ChangeSeatCapabilityResponse")]
        void ChangeSeatCapability(int seatNumber, SeatCapability seatCapability, bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/ChangeSeatCapability", ReplyAction="http://tempuri.org/IRoomConfigurationService/ChangeSeatCapabilityResponse")]
        System.Threading.Tasks.Task ChangeSeatCapabilityAsync(int seatNumber, SeatCapability seatCapability, bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetSeatSensitivityOffsets", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetSeatSensitivityOffsetsResponse")]
        SeatSensitivityOffset[] GetSeatSensitivityOffsets();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoomConfigurationService/GetSeatSensitivityOffsets", ReplyAction="http://tempuri.org/IRoomConfigurationService/GetSeatSensitivityOffsetsResponse")]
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
}
