namespace SolnoRia.Processor.WebcastService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.companywebcast.com/pulse/managementservice/v2", ConfigurationName="WebcastService.ManagementService")]
    public interface ManagementService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Webcast" +
            "Create", ReplyAction="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Webcast" +
            "CreateResponse")]
        int WebcastCreate(out string WebcastCode, string Username, string Password, string CustomerCode, string ProfileId, System.DateTime ScheduledStart, string Reference);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Webcast" +
            "Delete", ReplyAction="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Webcast" +
            "DeleteResponse")]
        int WebcastDelete(string Username, string Password, string WebcastCode, string WebcastRevision);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Webcast" +
            "Get", ReplyAction="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Webcast" +
            "GetResponse")]
        int WebcastGet(out Webcast Webcast, string Username, string Password, string WebcastCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Webcast" +
            "Save", ReplyAction="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Webcast" +
            "SaveResponse")]
        int WebcastSave(out string WebcastRevision, string Username, string Password, Webcast Webcast);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Customer" +
            "Get", ReplyAction="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Customer" +
            "GetResponse")]
        int CustomerGet(out Customer Customer, string Username, string Password, string CustomerCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Customer" +
            "List", ReplyAction="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Customer" +
            "ListResponse")]
        int CustomerList(out CustomerSummaries CustomerSummaries, string Username, string Password, int PageNumber, int PageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Webcast" +
            "HistoryList", ReplyAction="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Webcast" +
            "HistoryListResponse")]
        int WebcastHistoryList(out WebcastRevisions WebcastRevisions, string Username, string Password, string WebcastCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Webcast" +
            "GetRevision", ReplyAction="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Webcast" +
            "GetRevisionResponse")]
        int WebcastGetRevision(out Webcast Webcast, string Username, string Password, string WebcastCode, string WebcastRevision);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Webcast" +
            "Search", ReplyAction="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/Webcast" +
            "SearchResponse")]
        int WebcastSearch(out WebcastSummaries WebcastSummaries, string Username, string Password, string CustomerCode, string CustomerName, string TopicTitle, string SpeakerLastName, string WebcastTitle, string Reference, Tags TagNames, string QueryText, System.Nullable<System.DateTime> PeriodFrom, System.Nullable<System.DateTime> PeriodTo, System.Nullable<WebcastStatus> Status, int PageNumber, int PageSize, System.Nullable<WebcastSearchOrder> Order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/AccessR" +
            "ulesGet", ReplyAction="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/AccessR" +
            "ulesGetResponse")]
        int AccessRulesGet(out WebcastAccessRules Rules, string Username, string Password, string WebcastCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/AccessR" +
            "ulesSave", ReplyAction="http://schemas.companywebcast.com/pulse/managementservice/v2/ManagementService/AccessR" +
            "ulesSaveResponse")]
        int AccessRulesSave(string Username, string Password, WebcastAccessRules Rules);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ModuleType", Namespace="http://schemas.companywebcast.com/pulse/managementservice/v2")]
    public enum ModuleType : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Slides = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Topics = 8,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Registration = 16,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Poll = 32,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Survey = 64,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Speakers = 256,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Generic = 512,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SlideCapture = 1024,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QuestionType", Namespace="http://schemas.companywebcast.com/pulse/managementservice/v2")]
    public enum QuestionType : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Open = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultipleAnswer = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SingleAnswer = 3,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebcastSearchOrder", Namespace="http://schemas.companywebcast.com/pulse/managementservice/v2")]
    public enum WebcastSearchOrder : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreatedAsc = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreatedDesc = -1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StartAsc = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StartDesc = -2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModifyAsc = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModifyDesc = -3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebcastDefaultTitleAsc = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebcastDefaultTitleDesc = -4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientAsc = 5,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientDesc = -5,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebcastStatus", Namespace="http://schemas.companywebcast.com/pulse/managementservice/v2")]
    public enum WebcastStatus : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PreReady = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ready = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PreLive = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Live = 8,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PreIndexed = 16,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Indexed = 32,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Archived = 64,
    }
}
