#pragma warning disable 1591

namespace SolnoRia.Processor.WebcastService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebcastSummary", Namespace="http://schemas.companywebcast.com/pulse/managementservice/v2")]
    [System.SerializableAttribute()]
    public class WebcastSummary : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private CustomerSummary CustomerField;
        
        private LanguageCodes LanguagesField;
        
        private string RevisionField;
        
        private System.DateTime ScheduledStartField;
        
        private WebcastStatus StatusField;
        
        private Tags TagsField;
        
        private string TitleField;
        
        private string WebcastCodeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public CustomerSummary Customer {
            get {
                return this.CustomerField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerField, value) != true)) {
                    this.CustomerField = value;
                    this.RaisePropertyChanged("Customer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public LanguageCodes Languages {
            get {
                return this.LanguagesField;
            }
            set {
                if ((object.ReferenceEquals(this.LanguagesField, value) != true)) {
                    this.LanguagesField = value;
                    this.RaisePropertyChanged("Languages");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Revision {
            get {
                return this.RevisionField;
            }
            set {
                if ((object.ReferenceEquals(this.RevisionField, value) != true)) {
                    this.RevisionField = value;
                    this.RaisePropertyChanged("Revision");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime ScheduledStart {
            get {
                return this.ScheduledStartField;
            }
            set {
                if ((this.ScheduledStartField.Equals(value) != true)) {
                    this.ScheduledStartField = value;
                    this.RaisePropertyChanged("ScheduledStart");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public WebcastStatus Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Tags Tags {
            get {
                return this.TagsField;
            }
            set {
                if ((object.ReferenceEquals(this.TagsField, value) != true)) {
                    this.TagsField = value;
                    this.RaisePropertyChanged("Tags");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Title {
            get {
                return this.TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.TitleField, value) != true)) {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string WebcastCode {
            get {
                return this.WebcastCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.WebcastCodeField, value) != true)) {
                    this.WebcastCodeField = value;
                    this.RaisePropertyChanged("WebcastCode");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebcastAccessRules", Namespace="http://schemas.companywebcast.com/pulse/managementservice/v2")]
    [System.SerializableAttribute()]
    public class WebcastAccessRules : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AccessRules RulesField;
        
        private string WebcastCodeField;
        
        private string WebcastRevisionField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public AccessRules Rules {
            get {
                return this.RulesField;
            }
            set {
                if ((object.ReferenceEquals(this.RulesField, value) != true)) {
                    this.RulesField = value;
                    this.RaisePropertyChanged("Rules");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string WebcastCode {
            get {
                return this.WebcastCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.WebcastCodeField, value) != true)) {
                    this.WebcastCodeField = value;
                    this.RaisePropertyChanged("WebcastCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string WebcastRevision {
            get {
                return this.WebcastRevisionField;
            }
            set {
                if ((object.ReferenceEquals(this.WebcastRevisionField, value) != true)) {
                    this.WebcastRevisionField = value;
                    this.RaisePropertyChanged("WebcastRevision");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace SolnoRia.Processor.WebcastService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccessRule", Namespace="http://schemas.companywebcast.com/pulse/managementservice/v2")]
    [System.SerializableAttribute()]
    public class AccessRule : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Checks ChecksField;
        
        private string IdField;
        
        private int VersionField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Checks Checks {
            get {
                return this.ChecksField;
            }
            set {
                if ((object.ReferenceEquals(this.ChecksField, value) != true)) {
                    this.ChecksField = value;
                    this.RaisePropertyChanged("Checks");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                if ((object.ReferenceEquals(this.IdField, value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Version {
            get {
                return this.VersionField;
            }
            set {
                if ((this.VersionField.Equals(value) != true)) {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// The available operations that can be used on the Management Service.
    /// To call the operation, create a <see cref="ManagementServiceClient" /> and then call the corresponding strongly typed operation.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ManagementServiceClient : System.ServiceModel.ClientBase<ManagementService>, ManagementService {
        
        /// <summary>
        /// Create a new <see cref="ManagementServiceClient" /> object with the first available, default endpoint.
        /// </summary>
        public ManagementServiceClient() {
        }
        
        /// <summary>
        /// Create a new <see cref="ManagementServiceClient" /> object using the endpoint specified by endpointConfigurationName. If no endpoint with such name is found
        /// an exception is thrown.
        /// </summary>
        /// <param name="endpointConfigurationName">
        /// Name of the endpoint or binding in configuration.
        /// </param>
        public ManagementServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Create a new <see cref="ManagementServiceClient" /> object using the endpoint specified by endpointConfigurationName and a specific remote address.
        /// If no endpoint with such name is found an exception is thrown.
        /// </summary>
        /// <param name="endpointConfigurationName">
        /// Name of the endpoint or binding in configuration.
        /// </param>
        /// <param name="remoteAddress">
        /// The remote address of the endpoint to connect to. If the endpoint does not contain an address, then the endpoint's address should be specified explicitly here.
        /// No exception is thrown if the endpoint contains an address and the remoteAddress parameter is not null.
        /// </param>
        public ManagementServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Create a new <see cref="ManagementServiceClient" /> object using the endpoint specified by endpointConfigurationName and a specific remote address.
        /// If no endpoint with such name is found an exception is thrown.
        /// </summary>
        /// <param name="endpointConfigurationName">
        /// Name of the endpoint or binding in configuration.
        /// </param>
        /// <param name="remoteAddress">
        /// The remote address of the endpoint to connect to. If the endpoint does not contain an address, then the endpoint's address should be specified explicitly here.
        /// No exception is thrown if the endpoint contains an address and the remoteAddress parameter is not null.
        /// </param>
        public ManagementServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Create a new <see cref="ManagementServiceClient" /> object using the endpoint of the specified binding and a specific remote address.
        /// </summary>
        /// <param name="binding">
        /// The binding to be used to communicate with the endpoint (in such case the endpoint's address should be specified explicitly here.
        /// </param>
        /// <param name="remoteAddress">
        /// The remote address of the endpoint to connect to.
        /// </param>
        public ManagementServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public int WebcastCreate(out string WebcastCode, string Username, string Password, string CustomerCode, string ProfileId, System.DateTime ScheduledStart, string Reference) {
            return base.Channel.WebcastCreate(out WebcastCode, Username, Password, CustomerCode, ProfileId, ScheduledStart, Reference);
        }
        
        public int WebcastDelete(string Username, string Password, string WebcastCode, string WebcastRevision) {
            return base.Channel.WebcastDelete(Username, Password, WebcastCode, WebcastRevision);
        }
        
        public int WebcastGet(out Webcast Webcast, string Username, string Password, string WebcastCode) {
            return base.Channel.WebcastGet(out Webcast, Username, Password, WebcastCode);
        }
        
        public int WebcastSave(out string WebcastRevision, string Username, string Password, Webcast Webcast) {
            return base.Channel.WebcastSave(out WebcastRevision, Username, Password, Webcast);
        }
        
        public int CustomerGet(out Customer Customer, string Username, string Password, string CustomerCode) {
            return base.Channel.CustomerGet(out Customer, Username, Password, CustomerCode);
        }
        
        public int CustomerList(out CustomerSummaries CustomerSummaries, string Username, string Password, int PageNumber, int PageSize) {
            return base.Channel.CustomerList(out CustomerSummaries, Username, Password, PageNumber, PageSize);
        }
        
        public int WebcastHistoryList(out WebcastRevisions WebcastRevisions, string Username, string Password, string WebcastCode) {
            return base.Channel.WebcastHistoryList(out WebcastRevisions, Username, Password, WebcastCode);
        }
        
        public int WebcastGetRevision(out Webcast Webcast, string Username, string Password, string WebcastCode, string WebcastRevision) {
            return base.Channel.WebcastGetRevision(out Webcast, Username, Password, WebcastCode, WebcastRevision);
        }
        
        public int WebcastSearch(out WebcastSummaries WebcastSummaries, string Username, string Password, string CustomerCode, string CustomerName, string TopicTitle, string SpeakerLastName, string WebcastTitle, string Reference, Tags TagNames, string QueryText, System.Nullable<System.DateTime> PeriodFrom, System.Nullable<System.DateTime> PeriodTo, System.Nullable<WebcastStatus> Status, int PageNumber, int PageSize, System.Nullable<WebcastSearchOrder> Order) {
            return base.Channel.WebcastSearch(out WebcastSummaries, Username, Password, CustomerCode, CustomerName, TopicTitle, SpeakerLastName, WebcastTitle, Reference, TagNames, QueryText, PeriodFrom, PeriodTo, Status, PageNumber, PageSize, Order);
        }
        
        public int AccessRulesGet(out WebcastAccessRules Rules, string Username, string Password, string WebcastCode) {
            return base.Channel.AccessRulesGet(out Rules, Username, Password, WebcastCode);
        }
        
        public int AccessRulesSave(string Username, string Password, WebcastAccessRules Rules) {
            return base.Channel.AccessRulesSave(Username, Password, Rules);
        }
    }
}
#pragma warning restore 1591
