namespace SolnoRia.ClientFramework.Service {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Language", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    public class Language : EntityObject {
        
        private System.Windows.Media.Imaging.BitmapSource _Picture;
        
        private bool _IsMeetingDefaultLanguage;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.DataAccess.ObjectState CoCoSEditStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDefaultLanguageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ISOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Meeting> MeetingsDefaultLanguagesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.ClientFramework.Service.BinaryData IconDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<Document> DocumentsField;
        public Language() {
            BinaryData data = new BinaryData();
            data.Data = new byte[0];
            IconData = data;
        }
        public System.Windows.Media.Imaging.BitmapSource Picture
        {
            get
            {
                return _Picture;
            }
            set
            {
                if (((_Picture != null) 
                            && _Picture.Equals(value)))
                {
                    return;
                }
                _Picture = value;
                BinaryData binaryInfo;
                string resultPath;
                this.UpdateImageData(_Picture, out resultPath, out binaryInfo);
                IconData = binaryInfo;
                this.RaisePropertyChanged("Picture");
            }
        }

        private void UpdateImageData(System.Windows.Media.Imaging.BitmapSource source, out string path, out BinaryData binaryData) {
            binaryData = new BinaryData();
            path = CoCoSImageHelper.BuildImagePath(CoCoSImageHelper.ImageDataType.Default, null);
            if (source == null) {
                return;
            }
            path = CoCoSImageHelper.BuildImagePath(CoCoSImageHelper.ImageDataType.Language, null);
            byte[] imageData;
            string type;
            CoCoSImageHelper.BuildImageData(out imageData, out type, source);
            if (imageData == null) {
                imageData = new byte[0];
            }
            binaryData.Data = imageData;
            binaryData.Type = type;
        }

        public void GetBitmapPicture() {
            if (this.IconData != null) {
                _Picture = (System.Windows.Media.Imaging.BitmapSource)CoCoSImageHelper.GetSourceForImage(CoCoSImageHelper.ImageDataType.Language, "", this.IconData.Data, this.IconData.Type);
            }
        }
        public bool IsMeetingDefaultLanguage
        {
            get
            {
                return _IsMeetingDefaultLanguage;
            }
            set
            {
                if ((_IsMeetingDefaultLanguage == value))
                {
                    return;
                }
                _IsMeetingDefaultLanguage = value;
                this.RaisePropertyChanged("IsMeetingDefaultLanguage");
            }
        }

        public override string ToString()
        {
            string isoString = string.IsNullOrWhiteSpace(this.ISO) ? "" : "( " + this.ISO + " )";
            return Name + isoString;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public SolnoRia.DataAccess.ObjectState CoCoSEditState {
            get {
                return this.CoCoSEditStateField;
            }
            set {
                if ((this.CoCoSEditStateField.Equals(value) != true)) {
                    this.CoCoSEditStateField = value;
                    this.RaisePropertyChanged("CoCoSEditState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool IsDefaultLanguage {
            get {
                return this.IsDefaultLanguageField;
            }
            set {
                if ((this.IsDefaultLanguageField.Equals(value) != true)) {
                    this.IsDefaultLanguageField = value;
                    this.RaisePropertyChanged("IsDefaultLanguage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string ISO {
            get {
                return this.ISOField;
            }
            set {
                if ((object.ReferenceEquals(this.ISOField, value) != true)) {
                    this.ISOField = value;
                    this.RaisePropertyChanged("ISO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Meeting> MeetingsDefaultLanguages {
            get {
                return this.MeetingsDefaultLanguagesField;
            }
            set {
                if ((object.ReferenceEquals(this.MeetingsDefaultLanguagesField, value) != true)) {
                    this.MeetingsDefaultLanguagesField = value;
                    this.RaisePropertyChanged("MeetingsDefaultLanguages");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public SolnoRia.ClientFramework.Service.BinaryData IconData {
            get {
                return this.IconDataField;
            }
            set {
                if ((object.ReferenceEquals(this.IconDataField, value) != true)) {
                    this.IconDataField = value;
                    this.RaisePropertyChanged("IconData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Document> Documents {
            get {
                return this.DocumentsField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentsField, value) != true)) {
                    this.DocumentsField = value;
                    this.RaisePropertyChanged("Documents");
                }
            }
        }
    }
}
