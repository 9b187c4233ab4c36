namespace SolnoRia.ClientFramework.Service
{
    using SolnoRia.DataAccess;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// A service acts as an container that holds multiple Meetings
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ConferenceService", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    [Serializable]
    public class ConferenceService : EntityObject
    {
        [OptionalField()]
        private ObjectState CoCoSEditStateField;

        [OptionalField()]
        private int IdField;

        [OptionalField()]
        private string NameField;

        [OptionalField()]
        private string IconResourceIdField;

        [OptionalField()]
        private ObservableCollection<Meeting> MeetingsField;

        [OptionalField()]
        private BinaryData IconDataField;

        private bool _IsEnable;
        private BitmapSource _Picture;

        /// <summary>
        /// Constructor
        /// </summary>
        public ConferenceService()
        {
            PropertyChanged += OnConferenceService_PropertyChanged;
        }

        [OnDeserialized()]
        public void OnDeserialized(StreamingContext context)
        {
            PropertyChanged += OnConferenceService_PropertyChanged;
        }

        void OnConferenceService_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Name")
            {
            }
        }

        public ConferenceService Copy(ConferenceService source)
        {
            Id = source.Id;
            Name = source.Name;
            IconData = source.IconData;
            if (IconData != null && IconData.Data == null)
            {
                IconData.Data = new byte[0];
            }

            _Picture = source.Picture;
            RaisePropertyChanged("Picture");

            RaisePropertyChanged("Name");
            RaisePropertyChanged("Picture");

            return this;
        }

        public void GetBitmapPicture()
        {
            CoCoSImageHelper.ImageDataType dataType = CoCoSImageHelper.ImageDataType.CommitteLogo;
            if (this.IconData != null)
            {
                this._Picture = CoCoSImageHelper.GetSourceForImage(dataType, "", IconData.Data, IconData.Type);
            }
        }

        public void ClearPicture()
        {
            _Picture = new BitmapImage();
            RaisePropertyChanged("Picture");

            IconData = new BinaryData() { Data = new byte[0] };
        }

        private void UpdateImageData(BitmapSource source, out string path, out BinaryData binaryData)
        {
            binaryData = new BinaryData();
            path = CoCoSImageHelper.BuildImagePath(CoCoSImageHelper.ImageDataType.None);
            if (source == null)
            {
                return;
            }
            path = CoCoSImageHelper.BuildImagePath(CoCoSImageHelper.ImageDataType.CommitteLogo);
            byte[] data;
            string fileformatString;
            CoCoSImageHelper.BuildImageData(out data, out fileformatString, source);
            binaryData.Data = data;
            binaryData.Type = fileformatString;
        }

        public bool IsEnable
        {
            get
            {
                return this._IsEnable;
            }
            set
            {
                if (this._IsEnable.Equals(value) == true)
                {
                    return;
                }
                this._IsEnable = value;
                this.RaisePropertyChanged("IsEnable");
            }
        }

        public BitmapSource Picture
        {
            get
            {
                return this._Picture;
            }
            set
            {
                if (this._Picture != null && this._Picture.Equals(value) == true)
                {
                    return;
                }
                this._Picture = value;

                string path;
                BinaryData binaryData;
                UpdateImageData(this._Picture, out path, out binaryData);
                IconData = binaryData;

                this.RaisePropertyChanged("Picture");
            }
        }


        [DataMemberAttribute()]
        public ObjectState CoCoSEditState
        {
            get
            {
                return this.CoCoSEditStateField;
            }
            set
            {
                if ((this.CoCoSEditStateField.Equals(value) != true))
                {
                    this.CoCoSEditStateField = value;
                    this.RaisePropertyChanged("CoCoSEditState");
                }
            }
        }

        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NameField, value) != true))
                {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        [DataMemberAttribute(Order = 3)]
        public string IconResourceId
        {
            get
            {
                return this.IconResourceIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.IconResourceIdField, value) != true))
                {
                    this.IconResourceIdField = value;
                    this.RaisePropertyChanged("IconResourceId");
                }
            }
        }

        [DataMemberAttribute(Order = 4)]
        public ObservableCollection<Meeting> Meetings
        {
            get
            {
                return this.MeetingsField;
            }
            set
            {
                if ((this.MeetingsField != value))
                {
                    this.MeetingsField = value;
                    this.RaisePropertyChanged("Meetings");
                }
            }
        }

        [DataMemberAttribute(Order = 5)]
        public BinaryData IconData
        {
            get
            {
                return this.IconDataField;
            }
            set
            {
                if ((this.IconDataField != value))
                {
                    this.IconDataField = value;
                    this.RaisePropertyChanged("IconData");
                }
            }
        }
    }
}
