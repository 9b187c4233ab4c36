namespace SolnoRia.Processor.WebcastService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Webcast", Namespace="http://schemas.companywebcast.com/pulse/managementservice/v2")]
    [System.SerializableAttribute()]
    public class Webcast : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private ModuleTypes ActiveModulesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ActualEndField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ActualStartField;
        
        private string CodeField;
        
        private string DefaultLanguageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        private bool EnlistField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Forms FormsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private GenericItems GenericItemsField;
        
        private LanguageCodes LanguagesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Location LocationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProfileIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReferenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RevisionField;
        
        private System.DateTime ScheduledStartField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SlidesModule SlidesModuleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SpeakersModule SpeakersModuleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WebcastStatus StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Tags TagsField;
        
        private string TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TopicsModule TopicsModuleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Triggers TriggersField;
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ModuleTypes ActiveModules {
            get {
                return this.ActiveModulesField;
            }
            set {
                if ((object.ReferenceEquals(this.ActiveModulesField, value) != true)) {
                    this.ActiveModulesField = value;
                    this.RaisePropertyChanged("ActiveModules");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ActualEnd {
            get {
                return this.ActualEndField;
            }
            set {
                if ((this.ActualEndField.Equals(value) != true)) {
                    this.ActualEndField = value;
                    this.RaisePropertyChanged("ActualEnd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ActualStart {
            get {
                return this.ActualStartField;
            }
            set {
                if ((this.ActualStartField.Equals(value) != true)) {
                    this.ActualStartField = value;
                    this.RaisePropertyChanged("ActualStart");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DefaultLanguage {
            get {
                return this.DefaultLanguageField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultLanguageField, value) != true)) {
                    this.DefaultLanguageField = value;
                    this.RaisePropertyChanged("DefaultLanguage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Enlist {
            get {
                return this.EnlistField;
            }
            set {
                if ((this.EnlistField.Equals(value) != true)) {
                    this.EnlistField = value;
                    this.RaisePropertyChanged("Enlist");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Forms Forms {
            get {
                return this.FormsField;
            }
            set {
                if ((object.ReferenceEquals(this.FormsField, value) != true)) {
                    this.FormsField = value;
                    this.RaisePropertyChanged("Forms");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GenericItems GenericItems {
            get {
                return this.GenericItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.GenericItemsField, value) != true)) {
                    this.GenericItemsField = value;
                    this.RaisePropertyChanged("GenericItems");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Location Location {
            get {
                return this.LocationField;
            }
            set {
                if ((object.ReferenceEquals(this.LocationField, value) != true)) {
                    this.LocationField = value;
                    this.RaisePropertyChanged("Location");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProfileId {
            get {
                return this.ProfileIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ProfileIdField, value) != true)) {
                    this.ProfileIdField = value;
                    this.RaisePropertyChanged("ProfileId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Reference {
            get {
                return this.ReferenceField;
            }
            set {
                if ((object.ReferenceEquals(this.ReferenceField, value) != true)) {
                    this.ReferenceField = value;
                    this.RaisePropertyChanged("Reference");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SlidesModule SlidesModule {
            get {
                return this.SlidesModuleField;
            }
            set {
                if ((object.ReferenceEquals(this.SlidesModuleField, value) != true)) {
                    this.SlidesModuleField = value;
                    this.RaisePropertyChanged("SlidesModule");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SpeakersModule SpeakersModule {
            get {
                return this.SpeakersModuleField;
            }
            set {
                if ((object.ReferenceEquals(this.SpeakersModuleField, value) != true)) {
                    this.SpeakersModuleField = value;
                    this.RaisePropertyChanged("SpeakersModule");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TopicsModule TopicsModule {
            get {
                return this.TopicsModuleField;
            }
            set {
                if ((object.ReferenceEquals(this.TopicsModuleField, value) != true)) {
                    this.TopicsModuleField = value;
                    this.RaisePropertyChanged("TopicsModule");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Triggers Triggers {
            get {
                return this.TriggersField;
            }
            set {
                if ((object.ReferenceEquals(this.TriggersField, value) != true)) {
                    this.TriggersField = value;
                    this.RaisePropertyChanged("Triggers");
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
