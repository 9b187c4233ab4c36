using System.ServiceModel;
using System.Threading.Tasks;

namespace SolnoRia.ClientFramework.Services.Meeting {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MeetingManagementServiceClient : System.ServiceModel.ClientBase<SolnoRia.ClientFramework.Services.Meeting.IMeetingManagementService>, SolnoRia.ClientFramework.Services.Meeting.IMeetingManagementService {
        
        public MeetingManagementServiceClient() {
        }
        
        public MeetingManagementServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MeetingManagementServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MeetingManagementServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MeetingManagementServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void ChangeSeatSensitivity(string meetingId, int seatNumber, int sensitivityOffset) {
            base.Channel.ChangeSeatSensitivity(meetingId, seatNumber, sensitivityOffset);
        }
        
        public System.Threading.Tasks.Task ChangeSeatSensitivityAsync(string meetingId, int seatNumber, int sensitivityOffset) {
            return base.Channel.ChangeSeatSensitivityAsync(meetingId, seatNumber, sensitivityOffset);
        }
    }
}
