namespace SolnoRia.ClientFramework.Service
{
    // The service reference's wrapped messages of the three operations that answer with an out parameter
    // (GetSignageSyncOption, GetScreenParameters, GetConferenceState), as the client and its callers use them.

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSignageSyncOption", WrapperNamespace="http://wcf.dalvator-conference.com/CoCoS/v1/", IsWrapped=true)]
    public partial class GetSignageSyncOptionRequest {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSignageSyncOptionResponse", WrapperNamespace="http://wcf.dalvator-conference.com/CoCoS/v1/", IsWrapped=true)]
    public partial class GetSignageSyncOptionResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wcf.dalvator-conference.com/CoCoS/v1/", Order=0)]
        public ServerShared.DocumentSyncOption GetSignageSyncOptionResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wcf.dalvator-conference.com/CoCoS/v1/", Order=1)]
        public bool isSynced;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetScreenParameters", WrapperNamespace="http://wcf.dalvator-conference.com/CoCoS/v1/", IsWrapped=true)]
    public partial class GetScreenParametersRequest {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetScreenParametersResponse", WrapperNamespace="http://wcf.dalvator-conference.com/CoCoS/v1/", IsWrapped=true)]
    public partial class GetScreenParametersResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wcf.dalvator-conference.com/CoCoS/v1/", Order=0)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ScreenControl> GetScreenParametersResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wcf.dalvator-conference.com/CoCoS/v1/", Order=1)]
        public bool isAllScreenBlanked;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetConferenceState", WrapperNamespace="http://wcf.dalvator-conference.com/CoCoS/v1/", IsWrapped=true)]
    public partial class GetConferenceStateRequest {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetConferenceStateResponse", WrapperNamespace="http://wcf.dalvator-conference.com/CoCoS/v1/", IsWrapped=true)]
    public partial class GetConferenceStateResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wcf.dalvator-conference.com/CoCoS/v1/", Order=0)]
        public SolnoRia.ConferenceStatus GetConferenceStateResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://wcf.dalvator-conference.com/CoCoS/v1/", Order=1)]
        public Meeting meeting;
    }
}
