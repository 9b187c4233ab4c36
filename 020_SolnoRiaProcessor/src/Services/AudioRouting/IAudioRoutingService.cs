// The contract of the room service's audio routing as this proxy calls it (the operation AudioRoutingServiceClient
// and the callers reach); its other operations are in 036's proxy.
namespace SolnoRia.Processor.Services.AudioRouting
{
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.AudioRouting.IAudioRoutingService")]
    public interface IAudioRoutingService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAudioRoutingService/SetSensitivityOffset", ReplyAction="http://tempuri.org/IAudioRoutingService/SetSensitivityOffsetResponse")]
        void SetSensitivityOffset(int seatNumber, int sensitivityOffset);
    }
}
