namespace SolnoRia.ClientFramework.Service
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.Serialization;
    using SolnoRia.ClientFramework.Model;
    using FluentFTP;
    using System.IO;

#pragma warning disable CS0108
    /// <summary>
    /// Represents an Document.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Document", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    [Serializable]
    public class Document : EntityObject
    {
        #region Private members

        private bool _IsEnable;
        private Guid _TempID;
        private int _pageNumber;
        private int _CurrentPage;

        #endregion Private members

        [OptionalField()]
        private SolnoRia.DataAccess.ObjectState CoCoSEditStateField;

        [OptionalField()]
        private int IdField;

        [OptionalField()]
        private string NameField;

        [OptionalField()]
        private string SizeField;

        [OptionalField()]
        private int MeetingIdField;

        [OptionalField()]
        private string FileNameField;

        [OptionalField()]
        private string TitleField;

        [OptionalField()]
        private string DescriptionField;

        [OptionalField()]
        private string CreatorField;

        [OptionalField()]
        private string InterestedField;

        [OptionalField()]
        private string FormatField;

        [OptionalField()]
        private Language LanguageField;

        [OptionalField()]
        private System.Collections.ObjectModel.ObservableCollection<AgendaItem> AgendaItemsField;

        [OptionalField()]
        private SolnoRia.ClientFramework.Service.Meeting MeetingField;


        #region Constructor

        /// <summary>
        /// Doument Constructor
        /// </summary>
        public Document()
            : base()
        {
            this.PropertyChanged += OnDocument_PropertyChanged;

            TempID = Guid.NewGuid();
            AgendaItems = new ObservableCollection<AgendaItem>();
        }

        void AgendaItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            IsEnable = AgendaItems.Any();
        }

        /// <summary>
        /// Document_PropertyChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDocument_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AgendaItems")
            {
                if (this.AgendaItems == null)
                {
                    return;
                }
                IsEnable = AgendaItems.Any();
                AgendaItems.CollectionChanged += AgendaItems_CollectionChanged;
            }
        }

        /// <summary>
        /// Copies the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public Document Copy(Document source)
        {
            TempID = source.TempID;
            Name = source.Name;
            Language = source.Language;
            FileName = source.FileName;
            Size = source.Size;
            return this;
        }

        [OnDeserialized()]
        public void OnDeserialized(StreamingContext context)
        {
            TempID = Guid.NewGuid();
            if (AgendaItems == null)
                AgendaItemsField = new ObservableCollection<AgendaItem>();
            IsEnable = AgendaItems.Any();
            AgendaItems.CollectionChanged += AgendaItems_CollectionChanged;
            RetrieveFileFromServer();
        }
        #endregion Constructor
        #region Properties

        /// <summary>
        /// Gets or sets the IsEnable property.
        /// </summary>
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

        /// <summary>
        /// Get/Set _TempID.
        /// </summary>
        public Guid TempID
        {
            get
            {
                return this._TempID;
            }
            set
            {
                if (this._TempID.Equals(value) == true)
                {
                    return;
                }
                this._TempID = value;
                this.RaisePropertyChanged("TempID");
            }
        }


        /// <summary>
        /// Represents the file path on the server of the pdf belonging to a document.
        /// </summary>
        public string FilePath
        {
            get
            {
                return CoCoSFileHelper.PdfFilePath + this.FileName;
            }
        }

        /// <summary>
        /// Represents the total number of pages of a pdf document.
        /// </summary>
        public int PageNumber
        {
            get
            {
                if (_pageNumber == 0)
                    _pageNumber = CoCoSFileHelper.GetNoOfPagesPdf(CoCoSFileHelper.PdfFilePath + this.FileName);
                return _pageNumber;
            }
        }
        /// <summary>
        /// Represents the current page.
        /// </summary>
        public int CurrentPage
        {
            get
            {
                if (_CurrentPage <= 0)
                    return 1;
                return _CurrentPage;
            }
            set
            {
                if (_CurrentPage == value)
                    return;
                _CurrentPage = value;
                OnCurrentPageChanged();
                RaisePropertyChanged("CurrentPage");
            }
        }
        #endregion Properties
        #region events

        public delegate void CurrentPageChangedHandler();

        public event CurrentPageChangedHandler CurrentPageChanged;

        protected void OnCurrentPageChanged()
        {
            if (CurrentPageChanged != null)
                CurrentPageChanged();
        }

        #endregion
        #region Methods

        /// <summary>
        /// Retrieves a pdf file from the server among witch the document it is based on.
        /// </summary>
        private void RetrieveFileFromServer()
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                System.Net.IPAddress host = System.Net.Dns.GetHostEntry(CoConServerHelper.HostName).AddressList.FirstOrDefault(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                if (host != null)
                {
                    FtpClient conn = new FtpClient(host.ToString(), 2125, new System.Net.NetworkCredential("<ftp-user>", "<ftp-password>"));
                    conn.RetryAttempts = 3;
                    using (conn)
                    {
                        if (!conn.IsConnected)
                            conn.Connect();


                        string pdffilePathOnPres = CoCoSFileHelper.PdfFilePath + FileName;

                        if (IsInPdfFolder(pdffilePathOnPres) && !File.Exists(pdffilePathOnPres) && conn.GetNameListing("").Contains(FileName))
                        {
                            conn.DownloadFile(pdffilePathOnPres, FileName);
                        }


                        if (conn.IsConnected)
                            conn.Disconnect();
                    }
                }

            });
        }

        private static bool IsInPdfFolder(string path)
        {
            string baseFolder = CoCoSFileHelper.PdfFilePath;
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()) && !fullBase.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                fullBase += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }
        #endregion Methods

        #region Data members

        /// <summary>
        /// Represents the changed state of the document.
        /// </summary>
        [DataMemberAttribute()]
        public SolnoRia.DataAccess.ObjectState CoCoSEditState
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


        /// <summary>
        /// Represents the ID of a document.
        /// </summary>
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

        /// <summary>
        /// Represents the name of a document.
        /// </summary>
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

        /// <summary>
        /// Represents the size of a document.
        /// </summary>
        [DataMemberAttribute()]
        public string Size
        {
            get
            {
                return this.SizeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SizeField, value) != true))
                {
                    this.SizeField = value;
                    this.RaisePropertyChanged("Size");
                }
            }
        }

        /// <summary>
        /// Represents the meeting id of a document.
        /// </summary>
        [DataMemberAttribute(Order = 4)]
        public int MeetingId
        {
            get
            {
                return this.MeetingIdField;
            }
            set
            {
                if ((this.MeetingIdField.Equals(value) != true))
                {
                    this.MeetingIdField = value;
                    this.RaisePropertyChanged("MeetingId");
                }
            }
        }

        /// <summary>
        /// Represents the filename of a document.
        /// </summary>
        [DataMemberAttribute(Order = 5)]
        public string FileName
        {
            get
            {
                return this.FileNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FileNameField, value) != true))
                {
                    this.FileNameField = value;
                    this.RaisePropertyChanged("FileName");
                }
            }
        }

        /// <summary>
        /// Represents the title of a document.
        /// </summary>
        [DataMemberAttribute(Order = 6)]
        public string Title
        {
            get
            {
                return this.TitleField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TitleField, value) != true))
                {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }

        /// <summary>
        /// Represents the description of a document.
        /// </summary>
        [DataMemberAttribute(Order = 7)]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true))
                {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Represents the creator of a document.
        /// </summary>
        [DataMemberAttribute(Order = 8)]
        public string Creator
        {
            get
            {
                return this.CreatorField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CreatorField, value) != true))
                {
                    this.CreatorField = value;
                    this.RaisePropertyChanged("Creator");
                }
            }
        }

        /// <summary>
        /// Represents the level of interest in a document.
        /// </summary>
        [DataMemberAttribute(Order = 9)]
        public string Interested
        {
            get
            {
                return this.InterestedField;
            }
            set
            {
                if ((object.ReferenceEquals(this.InterestedField, value) != true))
                {
                    this.InterestedField = value;
                    this.RaisePropertyChanged("Interested");
                }
            }
        }

        /// <summary>
        /// Represents the format of a document.
        /// </summary>
        [DataMemberAttribute(Order = 10)]
        public string Format
        {
            get
            {
                return this.FormatField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FormatField, value) != true))
                {
                    this.FormatField = value;
                    this.RaisePropertyChanged("Format");
                }
            }
        }

        /// <summary>
        /// Represents the Language of a document.
        /// </summary>
        [DataMemberAttribute(Order = 11)]
        public Language Language
        {
            get
            {
                return this.LanguageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LanguageField, value) != true))
                {
                    this.LanguageField = value;
                    this.RaisePropertyChanged("Language");
                }
            }
        }

        /// <summary>
        /// Represents the agendaitems of a document an agendaitem is a part of a document.
        /// </summary>
        [DataMemberAttribute(Order = 12)]
        public ObservableCollection<AgendaItem> AgendaItems
        {
            get
            {
                return this.AgendaItemsField;
            }
            set
            {
                if ((this.AgendaItemsField != value))
                {
                    this.AgendaItemsField = value;
                    this.RaisePropertyChanged("AgendaItems");
                }
            }
        }

        /// <summary>
        /// Represents the meeting in which the document is shown.
        /// </summary>
        [DataMemberAttribute(Order = 13)]
        public SolnoRia.ClientFramework.Service.Meeting Meeting
        {
            get
            {
                return this.MeetingField;
            }
            set
            {
                if ((this.MeetingField != value))
                {
                    this.MeetingField = value;
                    this.RaisePropertyChanged("Meeting");
                }
            }
        }
        #endregion Data members
    }
}
