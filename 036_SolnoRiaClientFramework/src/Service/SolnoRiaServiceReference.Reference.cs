namespace SolnoRia.ClientFramework.Service
{
    using SolnoRia.DataAccess;
    using System.Runtime.Serialization;
    using System;
    using System.Linq;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="User", Namespace="http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference=true)]
    [System.SerializableAttribute()]
    public class User : SolnoRia.ClientFramework.Service.EntityObject
    {
        
        private bool _IsChecked;
        
        private System.Windows.Media.Imaging.BitmapSource _Picture;
        
        private System.Windows.Media.Imaging.BitmapSource _namePlateImage01;
        
        private System.Windows.Media.Imaging.BitmapSource _namePlateImage02;
        
        private System.Windows.Media.Imaging.BitmapSource _namePlateImage03;
        
        private System.Windows.Media.Imaging.BitmapSource _namePlateImage04;
        
        private string _PasswordMask;
        
        private string _PinNumberMask;
        
        private System.Windows.Documents.FlowDocument _BiographyDocument;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.DataAccess.ObjectState CoCoSEditStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PicturePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateCreatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateLastModifiedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StreetField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> StreetNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PostCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CountryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BadgeNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> BadgeValidFromField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> BadgeValidUntilField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsTemporaryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid UserIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ActiveFromField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ActiveUntilField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> BirthDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DistrictField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BiographyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> VotingWeightField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> HaveVotingRightField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> VotingRightByGroupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhoneNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ProfileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PinIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumericKeypadDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MiddleNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BackupBadgeNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AuthorityBadgeNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DefaultNameplateLayoutField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.LecturerAgendaItem> LecturerAgendaItemsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.MeetingUser> MeetingUsersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Group> GroupsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SolnoRia.ClientFramework.Service.BinaryData PictureDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.CustomUserField> CustomUserFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.Authority> AuthorityGivensField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.Authority> AuthorityReceivesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.OptionalField> OptionalFieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.NameplateBitmap> NameplateBitmapsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<FingerprintData> FingerprintsField;


        public System.Collections.ObjectModel.ObservableCollection<Authority> ActiveAuthorityGivens
        {
            get
            {
                return new System.Collections.ObjectModel.ObservableCollection<Authority>(this.AuthorityGivens?.Where(x => !x.IsExpired) ?? Enumerable.Empty<Authority>());
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<Authority> ActiveAuthorityReceives
        {
            get
            {
                return new System.Collections.ObjectModel.ObservableCollection<Authority>(this.AuthorityReceives?.Where(x => !x.IsExpired) ?? Enumerable.Empty<Authority>());
            }
        }

        public static string PASSWORDMASK = "defau@1";
        public static string PINMASKFOREMPTY = "";
        public static string PINMASK = "****";

        public User()
        {
            Groups = new System.Collections.ObjectModel.ObservableCollection<Group>();
        }

        [System.Runtime.Serialization.OnDeserialized()]
        public void OnDeserialized(StreamingContext context)
        {
            IsChecked = true;

            PasswordMask = PASSWORDMASK;
            if (string.IsNullOrEmpty(PinId))
                PinNumberMask = PINMASKFOREMPTY;
            else
                PinNumberMask = PinId;
            if (PictureData != null && PictureData.Data == null)
            {
                PictureData = null;
            }
            if (string.IsNullOrEmpty(DefaultNameplateLayout))
            {
                DefaultNameplateLayout = string.Empty;
            }

            if (this.OptionalFields != null)
                this.OptionalFields = new System.Collections.ObjectModel.ObservableCollection<OptionalField>(this.OptionalFields.OrderBy(x => x.Index));
        }

        public void RaiseAuthorityPropertyChange()
        {
            RaisePropertyChanged("ActiveAuthorityGivens");
            RaisePropertyChanged("ActiveAuthorityReceives");
        }

        private void UpdateImageData(System.Windows.Media.Imaging.BitmapSource source, out string path, out BinaryData binaryData)
        {
            binaryData = new BinaryData();
            // no image
            path = CoCoSImageHelper.BuildImagePath(CoCoSImageHelper.ImageDataType.None, null);
	        if (source == null) {
		        return;
	        }
	        path = CoCoSImageHelper.BuildImagePath(CoCoSImageHelper.ImageDataType.User, null);
	        CoCoSImageHelper.BuildImageData(out var byteArray, out var imageType, source);
            binaryData.Data = byteArray;
            binaryData.Type = imageType;
        }

        public void LoadImages()
        {
            if (this.PicturePath != null)
            {
                string id;
                var type = CoCoSImageHelper.ParseImagePath(this.PicturePath, out id);
                if (this.PictureData != null)
                {
                    this.Picture = CoCoSImageHelper.GetSourceForImage(type, id, this.PictureData.Data, this.PictureData.Type);
                }
                else
                {
                    this.Picture = CoCoSImageHelper.GetSourceForImage(type, id, null, null);
                }
            }
        }

        public void LoadNameplateBitmaps()
        {
            for (int i = 1; i <= 4; i++)
            {
                System.Windows.Media.Imaging.BitmapSource namePlateImage = null;
                NameplateBitmap tmp = NameplateBitmaps?.FirstOrDefault(o => o.Order == i);
                if (tmp != null && tmp.BitmapPath != null)
                {
                    string id;
                    var type = CoCoSImageHelper.ParseImagePath(tmp.BitmapPath, out id);
                    if (tmp.BitmapData != null)
                    {
                        namePlateImage = CoCoSImageHelper.GetSourceForImage(type, id, tmp.BitmapData.Data, tmp.BitmapData.Type);
                    }
                    else
                    {
                        namePlateImage = CoCoSImageHelper.GetSourceForImage(type, id, null, null);
                    }
                }
                switch (i)
                {
                    case 1:
                        NamePlateImage01 = namePlateImage;
                        break;
                    case 2:
                        NamePlateImage02 = namePlateImage;
                        break;
                    case 3:
                        NamePlateImage03 = namePlateImage;
                        break;
                    case 4:
                        NamePlateImage04 = namePlateImage;
                        break;
                }
            }
        }

        public void CopyValidationProperty(ClientFramework.Service.User user)
        {
            Email = user.Email;
            NumericKeypadData = user.NumericKeypadData;
            UserName = user.UserName;
            Password = user.Password;
            PinId = user.PinId;
            Picture = user.Picture;
            PictureData = user.PictureData;
            BadgeNumber = user.BadgeNumber;
            BackupBadgeNumber = user.BackupBadgeNumber;
            AuthorityBadgeNumber = user.AuthorityBadgeNumber;
            DefaultNameplateLayout = user.DefaultNameplateLayout;
        }

        /// <summary>
        /// Wird nur gebraucht wenn die Offline Version läuft
        /// </summary>
        public void OfflineCopy(User u)
        {
            try
            {
                this.Id = u.Id;
                this.UserId = u.UserId;
                this.ActiveFrom = u.ActiveFrom;
                this.ActiveUntil = u.ActiveUntil;
                this.IsTemporary = u.IsTemporary;
                this.Title = u.Title;
                this.BadgeNumber = u.BadgeNumber;
                this.Name = u.Name;
                this.FirstName = u.FirstName;
                this.Street = u.Street;
                this.StreetNumber = u.StreetNumber;
                this.City = u.City;
                this.HaveVotingRight = u.HaveVotingRight;
                this.VotingWeight = u.VotingWeight;
                this.Country = u.Country;
                this.PostCode = u.PostCode;
                this.District = u.District;
                this.Biography = u.Biography;
                this.BirthDate = u.BirthDate;
                this.Picture = u.Picture;
                this.PictureData = u.PictureData;
                this.UserName = u.UserName;
                this.Password = u.Password;
                this.PinId = u.PinId;
                this.Email = u.Email;
                if (this.Groups == null)
                    this.Groups = new System.Collections.ObjectModel.ObservableCollection<Group>();
                this.Groups.Clear();
                if (u.Groups != null)
                {
                    foreach (Group g in u.Groups)
                    {
                        try
                        {
                            g.Users.Add(this);
                            this.Groups.Add(g);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public override string ToString()
        {
            return this.FirstName + " " + this.Name;
        }

        public bool IsChecked
        {
            get
            {
                return this._IsChecked;
            }
            set
            {
                this._IsChecked = value;
                this.RaisePropertyChanged("IsChecked");
            }
        }


        public System.Windows.Media.Imaging.BitmapSource Picture
        {
            get
            {
                return _Picture;
            }
            set
            {
                if (_Picture == null || !_Picture.Equals(value))
                {
                    _Picture = value;

                    string path;
                    BinaryData bin;
                    UpdateImageData(value, out path, out bin);

                    this.PicturePath = path;
                    this.PictureData = bin;

                    this.RaisePropertyChanged("Picture");
                }
            }
        }

        public System.Windows.Media.Imaging.BitmapSource NamePlateImage01
        {
            get
            {
                return _namePlateImage01;
            }
            set
            {
                if (_namePlateImage01 == null || !_namePlateImage01.Equals(value))
                {
                    _namePlateImage01 = value;

                    if (_namePlateImage01 == null)
                    {
                        RemoveNameplateBitmaps(1);
                    }
                    else
                    {
                        string path;
                        BinaryData binaryData;
                        UpdateImageData(value, out path, out binaryData);
                        UpdateNameplateBitmaps(1, path, binaryData);
                    }

                    this.RaisePropertyChanged("NamePlateImage01");
                }
            }
        }

        public System.Windows.Media.Imaging.BitmapSource NamePlateImage02
        {
            get
            {
                return _namePlateImage02;
            }
            set
            {
                if (_namePlateImage02 == null || !_namePlateImage02.Equals(value))
                {
                    _namePlateImage02 = value;

                    if (_namePlateImage02 == null)
                    {
                        RemoveNameplateBitmaps(2);
                    }
                    else
                    {
                        string path;
                        BinaryData binaryData;
                        UpdateImageData(value, out path, out binaryData);
                        UpdateNameplateBitmaps(2, path, binaryData);
                    }

                    this.RaisePropertyChanged("NamePlateImage02");
                }
            }
        }

        public System.Windows.Media.Imaging.BitmapSource NamePlateImage03
        {
            get
            {
                return _namePlateImage03;
            }
            set
            {
                if (_namePlateImage03 == null || !_namePlateImage03.Equals(value))
                {
                    _namePlateImage03 = value;

                    if (_namePlateImage03 == null)
                    {
                        RemoveNameplateBitmaps(3);
                    }
                    else
                    {
                        string path;
                        BinaryData binaryData;
                        UpdateImageData(value, out path, out binaryData);
                        UpdateNameplateBitmaps(3, path, binaryData);
                    }

                    this.RaisePropertyChanged("NamePlateImage03");
                }
            }
        }

        public System.Windows.Media.Imaging.BitmapSource NamePlateImage04
        {
            get
            {
                return _namePlateImage04;
            }
            set
            {
                if (_namePlateImage04 == null || !_namePlateImage04.Equals(value))
                {
                    _namePlateImage04 = value;

                    if (_namePlateImage04 == null)
                    {
                        RemoveNameplateBitmaps(4);
                    }
                    else
                    {
                        string path;
                        BinaryData binaryData;
                        UpdateImageData(value, out path, out binaryData);
                        UpdateNameplateBitmaps(4, path, binaryData);
                    }

                    this.RaisePropertyChanged("NamePlateImage04");
                }
            }
        }

        public string PasswordMask
        {
            get
            {
                return _PasswordMask;
            }
            set
            {
                if (_PasswordMask == null || !(_PasswordMask.Equals(value)))
                {
                    _PasswordMask = value;
                    RaisePropertyChanged("PasswordMask");
                }
            }
        }

        public string PinNumberMask
        {
            get
            {
                return _PinNumberMask;
            }
            set
            {
                if (_PinNumberMask == null || !(_PinNumberMask.Equals(value)))
                {
                    _PinNumberMask = value;
                    RaisePropertyChanged("PinNumberMask");
                }
            }
        }

        public System.Windows.Documents.FlowDocument BiographyDocument
        {
            get
            {
                try
                {
                    _BiographyDocument = new System.Windows.Documents.FlowDocument();
                    if (!string.IsNullOrEmpty(this.Biography))
                    {
                        System.Windows.Documents.TextRange tr = new System.Windows.Documents.TextRange(this._BiographyDocument.ContentStart, this._BiographyDocument.ContentEnd);
                        if (this.Biography == null)
                            this.Biography = "";
                        tr.Load(new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(this.Biography)), System.Windows.DataFormats.Xaml);
                    }
                }
                catch (Exception)
                {
                    _BiographyDocument = new System.Windows.Documents.FlowDocument();
                }
                return _BiographyDocument;
            }
            set
            {
                if (_BiographyDocument == null || !_BiographyDocument.Equals(value))
                {
                    _BiographyDocument = value;

                    System.Windows.Documents.TextRange tr = new System.Windows.Documents.TextRange(this._BiographyDocument.ContentStart, this._BiographyDocument.ContentEnd);
                    System.IO.MemoryStream ms = new System.IO.MemoryStream();
                    tr.Save(ms, System.Windows.DataFormats.Xaml);
                    this.Biography = System.Text.Encoding.UTF8.GetString(ms.ToArray());

                    this.RaisePropertyChanged("BiographyDocument");
                }
            }
        }

        private void UpdateNameplateBitmaps(int order, string path, BinaryData binaryData)
        {
            if (NameplateBitmaps == null)
                NameplateBitmaps = new System.Collections.ObjectModel.ObservableCollection<NameplateBitmap>();
            NameplateBitmap np = NameplateBitmaps.FirstOrDefault(o => o.Order == order);
            if (np != null)
            {
                NameplateBitmaps.Remove(np);
            }
            binaryData.Type = "[bmp]";
            np = new NameplateBitmap()
            {
                Id = Guid.NewGuid(),
                Order = order,
                BitmapPath = path,
                BitmapData = binaryData,
                UserId = this.Id
            };
            np.UpdateBitmapSource();
            NameplateBitmaps.Add(np);
        }

        private void RemoveNameplateBitmaps(int order)
        {
            if (NameplateBitmaps == null)
                return;
            NameplateBitmap np = NameplateBitmaps.FirstOrDefault(o => o.Order == order);
            if (np != null)
            {
                NameplateBitmaps.Remove(np);
            }
        }

        public string FullName
        {
            get
            {
                return Name + " " + this.FirstName;
            }
        }

        public string AuthorityFullName
        {
            get
            {
                return this.FullName + "[A]";
            }
        }

        public bool IsMiddleNameEmpty
        {
            get
            {
                return string.IsNullOrEmpty(MiddleName);
            }
        }

        public void SetDelegatePictureData()
        {
            if (this.Picture != null)
            {
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    System.Windows.Media.Imaging.JpegBitmapEncoder encoder = new System.Windows.Media.Imaging.JpegBitmapEncoder();
                    encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(this.Picture));
                    encoder.Save(ms);
                    this.PictureData = new BinaryData() { Data = ms.ToArray() };
                }
            }
            else
            {
                this.PictureData = null;
            }
        }

        public string GroupsToString
        {
            get
            {
                if (Groups != null && Groups.Any())
                {
                    return string.Join(", ", Groups.Select(g => g.Name));
                }
                return string.Empty;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PicturePath
        {
            get
            {
                return this.PicturePathField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PicturePathField, value) != true))
                {
                    this.PicturePathField = value;
                    this.RaisePropertyChanged("PicturePath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string FirstName
        {
            get
            {
                return this.FirstNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FirstNameField, value) != true))
                {
                    this.FirstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<System.DateTime> DateCreated
        {
            get
            {
                return this.DateCreatedField;
            }
            set
            {
                if ((this.DateCreatedField.Equals(value) != true))
                {
                    this.DateCreatedField = value;
                    this.RaisePropertyChanged("DateCreated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<System.DateTime> DateLastModified
        {
            get
            {
                return this.DateLastModifiedField;
            }
            set
            {
                if ((this.DateLastModifiedField.Equals(value) != true))
                {
                    this.DateLastModifiedField = value;
                    this.RaisePropertyChanged("DateLastModified");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string Street
        {
            get
            {
                return this.StreetField;
            }
            set
            {
                if ((object.ReferenceEquals(this.StreetField, value) != true))
                {
                    this.StreetField = value;
                    this.RaisePropertyChanged("Street");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Nullable<int> StreetNumber
        {
            get
            {
                return this.StreetNumberField;
            }
            set
            {
                if ((this.StreetNumberField.Equals(value) != true))
                {
                    this.StreetNumberField = value;
                    this.RaisePropertyChanged("StreetNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string PostCode
        {
            get
            {
                return this.PostCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PostCodeField, value) != true))
                {
                    this.PostCodeField = value;
                    this.RaisePropertyChanged("PostCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string City
        {
            get
            {
                return this.CityField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CityField, value) != true))
                {
                    this.CityField = value;
                    this.RaisePropertyChanged("City");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string Country
        {
            get
            {
                return this.CountryField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CountryField, value) != true))
                {
                    this.CountryField = value;
                    this.RaisePropertyChanged("Country");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string BadgeNumber
        {
            get
            {
                return this.BadgeNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BadgeNumberField, value) != true))
                {
                    this.BadgeNumberField = value;
                    this.RaisePropertyChanged("BadgeNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public System.Nullable<System.DateTime> BadgeValidFrom
        {
            get
            {
                return this.BadgeValidFromField;
            }
            set
            {
                if ((this.BadgeValidFromField.Equals(value) != true))
                {
                    this.BadgeValidFromField = value;
                    this.RaisePropertyChanged("BadgeValidFrom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Nullable<System.DateTime> BadgeValidUntil
        {
            get
            {
                return this.BadgeValidUntilField;
            }
            set
            {
                if ((this.BadgeValidUntilField.Equals(value) != true))
                {
                    this.BadgeValidUntilField = value;
                    this.RaisePropertyChanged("BadgeValidUntil");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public bool IsTemporary
        {
            get
            {
                return this.IsTemporaryField;
            }
            set
            {
                if ((this.IsTemporaryField.Equals(value) != true))
                {
                    this.IsTemporaryField = value;
                    this.RaisePropertyChanged("IsTemporary");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public System.Guid UserId
        {
            get
            {
                return this.UserIdField;
            }
            set
            {
                if ((this.UserIdField.Equals(value) != true))
                {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public System.DateTime ActiveFrom
        {
            get
            {
                return this.ActiveFromField;
            }
            set
            {
                if ((this.ActiveFromField.Equals(value) != true))
                {
                    this.ActiveFromField = value;
                    this.RaisePropertyChanged("ActiveFrom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public System.Nullable<System.DateTime> ActiveUntil
        {
            get
            {
                return this.ActiveUntilField;
            }
            set
            {
                if ((this.ActiveUntilField.Equals(value) != true))
                {
                    this.ActiveUntilField = value;
                    this.RaisePropertyChanged("ActiveUntil");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public System.Nullable<System.DateTime> BirthDate
        {
            get
            {
                return this.BirthDateField;
            }
            set
            {
                if ((this.BirthDateField.Equals(value) != true))
                {
                    this.BirthDateField = value;
                    this.RaisePropertyChanged("BirthDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string District
        {
            get
            {
                return this.DistrictField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DistrictField, value) != true))
                {
                    this.DistrictField = value;
                    this.RaisePropertyChanged("District");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public string Biography
        {
            get
            {
                return this.BiographyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BiographyField, value) != true))
                {
                    this.BiographyField = value;
                    this.RaisePropertyChanged("Biography");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public System.Nullable<double> VotingWeight
        {
            get
            {
                return this.VotingWeightField;
            }
            set
            {
                if ((this.VotingWeightField.Equals(value) != true))
                {
                    this.VotingWeightField = value;
                    this.RaisePropertyChanged("VotingWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public System.Nullable<bool> HaveVotingRight
        {
            get
            {
                return this.HaveVotingRightField;
            }
            set
            {
                if ((this.HaveVotingRightField.Equals(value) != true))
                {
                    this.HaveVotingRightField = value;
                    this.RaisePropertyChanged("HaveVotingRight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public System.Nullable<bool> VotingRightByGroup
        {
            get
            {
                return this.VotingRightByGroupField;
            }
            set
            {
                if ((this.VotingRightByGroupField.Equals(value) != true))
                {
                    this.VotingRightByGroupField = value;
                    this.RaisePropertyChanged("VotingRightByGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public string UserName
        {
            get
            {
                return this.UserNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UserNameField, value) != true))
                {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public string Password
        {
            get
            {
                return this.PasswordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PasswordField, value) != true))
                {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public string Email
        {
            get
            {
                return this.EmailField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EmailField, value) != true))
                {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public string PhoneNumber
        {
            get
            {
                return this.PhoneNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PhoneNumberField, value) != true))
                {
                    this.PhoneNumberField = value;
                    this.RaisePropertyChanged("PhoneNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public System.Nullable<int> Profile
        {
            get
            {
                return this.ProfileField;
            }
            set
            {
                if ((this.ProfileField.Equals(value) != true))
                {
                    this.ProfileField = value;
                    this.RaisePropertyChanged("Profile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public string PinId
        {
            get
            {
                return this.PinIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PinIdField, value) != true))
                {
                    this.PinIdField = value;
                    this.RaisePropertyChanged("PinId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public string NumericKeypadData
        {
            get
            {
                return this.NumericKeypadDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NumericKeypadDataField, value) != true))
                {
                    this.NumericKeypadDataField = value;
                    this.RaisePropertyChanged("NumericKeypadData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public string MiddleName
        {
            get
            {
                return this.MiddleNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MiddleNameField, value) != true))
                {
                    this.MiddleNameField = value;
                    this.RaisePropertyChanged("MiddleName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public string BackupBadgeNumber
        {
            get
            {
                return this.BackupBadgeNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BackupBadgeNumberField, value) != true))
                {
                    this.BackupBadgeNumberField = value;
                    this.RaisePropertyChanged("BackupBadgeNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public string AuthorityBadgeNumber
        {
            get
            {
                return this.AuthorityBadgeNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AuthorityBadgeNumberField, value) != true))
                {
                    this.AuthorityBadgeNumberField = value;
                    this.RaisePropertyChanged("AuthorityBadgeNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public string DefaultNameplateLayout
        {
            get
            {
                return this.DefaultNameplateLayoutField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DefaultNameplateLayoutField, value) != true))
                {
                    this.DefaultNameplateLayoutField = value;
                    this.RaisePropertyChanged("DefaultNameplateLayout");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.LecturerAgendaItem> LecturerAgendaItems
        {
            get
            {
                return this.LecturerAgendaItemsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LecturerAgendaItemsField, value) != true))
                {
                    this.LecturerAgendaItemsField = value;
                    this.RaisePropertyChanged("LecturerAgendaItems");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.MeetingUser> MeetingUsers
        {
            get
            {
                return this.MeetingUsersField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MeetingUsersField, value) != true))
                {
                    this.MeetingUsersField = value;
                    this.RaisePropertyChanged("MeetingUsers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.Group> Groups
        {
            get
            {
                return this.GroupsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.GroupsField, value) != true))
                {
                    this.GroupsField = value;
                    this.RaisePropertyChanged("Groups");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=40)]
        public SolnoRia.ClientFramework.Service.BinaryData PictureData
        {
            get
            {
                return this.PictureDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PictureDataField, value) != true))
                {
                    this.PictureDataField = value;
                    this.RaisePropertyChanged("PictureData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=41)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.CustomUserField> CustomUserField
        {
            get
            {
                return this.CustomUserFieldField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CustomUserFieldField, value) != true))
                {
                    this.CustomUserFieldField = value;
                    this.RaisePropertyChanged("CustomUserField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=42)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.Authority> AuthorityGivens
        {
            get
            {
                return this.AuthorityGivensField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AuthorityGivensField, value) != true))
                {
                    this.AuthorityGivensField = value;
                    this.RaisePropertyChanged("AuthorityGivens");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=43)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.DataAccess.Authority> AuthorityReceives
        {
            get
            {
                return this.AuthorityReceivesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AuthorityReceivesField, value) != true))
                {
                    this.AuthorityReceivesField = value;
                    this.RaisePropertyChanged("AuthorityReceives");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=44)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.OptionalField> OptionalFields
        {
            get
            {
                return this.OptionalFieldsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OptionalFieldsField, value) != true))
                {
                    this.OptionalFieldsField = value;
                    this.RaisePropertyChanged("OptionalFields");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 45)]
        public System.Collections.ObjectModel.ObservableCollection<SolnoRia.ClientFramework.Service.NameplateBitmap> NameplateBitmaps
        {
            get
            {
                return this.NameplateBitmapsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NameplateBitmapsField, value) != true))
                {
                    this.NameplateBitmapsField = value;
                    this.RaisePropertyChanged("NameplateBitmaps");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 46)]
        public System.Collections.ObjectModel.ObservableCollection<FingerprintData> Fingerprints
        {
            get
            {
                return this.FingerprintsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FingerprintsField, value) != true))
                {
                    this.FingerprintsField = value;
                    this.RaisePropertyChanged("Fingerprints");
                }
            }
        }

    }
}
