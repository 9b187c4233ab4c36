namespace CoCon.Client.Framework.Services.StandbyScreen {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.StandbyScreen.IStandbyScreenService")]
    public interface IStandbyScreenService
    {
		[System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenColors", ReplyAction = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenColorsResponse")]
		void SetStandbyScreenColors(StandbyScreenColors colors);

		[System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenColors", ReplyAction = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenColorsResponse")]
		System.Threading.Tasks.Task SetStandbyScreenColorsAsync(StandbyScreenColors colors);

		[System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenVideo", ReplyAction = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenVideoResponse")]
		void SetStandbyScreenVideo(StandbyScreenVideo video);

		[System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenVideo", ReplyAction = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenVideoResponse")]
		System.Threading.Tasks.Task SetStandbyScreenVideoAsync(StandbyScreenVideo video);

		[System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenDataTime", ReplyAction = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenDataTimeResponse")]
		void SetStandbyScreenDataTime(StandbyScreenDateTime dataTime);

		[System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenDataTime", ReplyAction = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenDataTimeResponse")]
		System.Threading.Tasks.Task SetStandbyScreenDataTimeAsync(StandbyScreenDateTime dataTime);

		[System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenLogo", ReplyAction = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenLogoResponse")]
		void SetStandbyScreenLogo(StandbyScreenLogoData logo);

		[System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenLogo", ReplyAction = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenLogoResponse")]
		System.Threading.Tasks.Task SetStandbyScreenLogoAsync(StandbyScreenLogoData logo);

		[System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenShowDuringMeeting", ReplyAction = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenShowDuringMeetingResponse")]
		void SetStandbyScreenShowDuringMeeting(StandbyScreenShowDuringMeeting standbyScreenShowDuringMeeting);

		[System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenShowDuringMeeting", ReplyAction = "http://tempuri.org/IStandbyScreenService/SetStandbyScreenShowDuringMeetingResponse")]
		System.Threading.Tasks.Task SetStandbyScreenShowDuringMeetingAsync(StandbyScreenShowDuringMeeting standbyScreenShowDuringMeeting);

		[System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IStandbyScreenService/GetStandbyScreenSettings", ReplyAction = "http://tempuri.org/IStandbyScreenService/GetStandbyScreenSettingsResponse")]
		StandbyScreenSettings GetStandbyScreenSettings();

		[System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IStandbyScreenService/GetStandbyScreenSettings", ReplyAction = "http://tempuri.org/IStandbyScreenService/GetStandbyScreenSettingsResponse")]
		System.Threading.Tasks.Task<StandbyScreenSettings> GetStandbyScreenSettingsAsync();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogoTypes", Namespace="http://schemas.datacontract.org/2004/07/CoCon.StandbyScreen.Data")]
    public enum LogoTypes : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        confidea = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        unicos7inch = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        unicos10inch = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        unibox = 3,
    }
}
