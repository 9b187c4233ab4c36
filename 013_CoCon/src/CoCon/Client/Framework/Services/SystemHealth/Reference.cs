namespace CoCon.Client.Framework.Services.SystemHealth {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.SystemHealth.ISystemHealthService")]
    public interface ISystemHealthService
    {
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemHealthService/GetHealthIssues", ReplyAction="http://tempuri.org/ISystemHealthService/GetHealthIssuesResponse")]
		HealthIssue[] GetHealthIssues();

		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemHealthService/GetHealthIssues", ReplyAction="http://tempuri.org/ISystemHealthService/GetHealthIssuesResponse")]
		System.Threading.Tasks.Task<HealthIssue[]> GetHealthIssuesAsync();

		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemHealthService/Clear", ReplyAction="http://tempuri.org/ISystemHealthService/ClearResponse")]
		void Clear(bool resolvedOnly);

		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemHealthService/Clear", ReplyAction="http://tempuri.org/ISystemHealthService/ClearResponse")]
		System.Threading.Tasks.Task ClearAsync(bool resolvedOnly);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnitCapability", Namespace="http://schemas.datacontract.org/2004/07/CoCon.RoomManagement.Models")]
    public enum UnitCapability : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Microphone = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Chairman = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AudioInputChannelSelection = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AudioOutputChannelSelection = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VideoInput = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VideoInputChannelSelection = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VideoOutput = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Voting = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Badge = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nameplate = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllowDiscussion = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VerifyPersonalData = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllowIntercom = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Lis = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AS = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PF = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Wap = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OperatingDevice = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PushToSpeak = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IntegratedRequest = 19,
    }
}
