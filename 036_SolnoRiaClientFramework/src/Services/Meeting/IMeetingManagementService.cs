namespace SolnoRia.ClientFramework.Services.Meeting {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.Meeting.IMeetingManagementService")]
    public interface IMeetingManagementService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMeetingManagementService/ChangeSeatSensitivity", ReplyAction="http://tempuri.org/IMeetingManagementService/ChangeSeatSensitivityResponse")]
        void ChangeSeatSensitivity(string meetingId, int seatNumber, int sensitivityOffset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMeetingManagementService/ChangeSeatSensitivity", ReplyAction="http://tempuri.org/IMeetingManagementService/ChangeSeatSensitivityResponse")]
        System.Threading.Tasks.Task ChangeSeatSensitivityAsync(string meetingId, int seatNumber, int sensitivityOffset);
    }
}
