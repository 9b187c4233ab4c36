using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary> User </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName = "CoCoS.DataAccess", Name = "User")]
    [System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    public partial class User : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary> Id </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember(Order = 2)]
        public Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private Int32 _Id;
        partial void OnIdChanging(Int32 value);
        partial void OnIdChanged();

        /// <summary> PicturePath </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 3)]
        public String PicturePath
        {
            get
            {
                return _PicturePath;
            }
            set
            {
                OnPicturePathChanging(value);
                ReportPropertyChanging("PicturePath");
                _PicturePath = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PicturePath");
                OnPicturePathChanged();
            }
        }
        private String _PicturePath;
        partial void OnPicturePathChanging(String value);
        partial void OnPicturePathChanged();

        /// <summary> Name </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember(Order = 4)]
        public String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private String _Name;
        partial void OnNameChanging(String value);
        partial void OnNameChanged();

        /// <summary> FirstName </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember(Order = 5)]
        public String FirstName
        {
            get
            {
                return _FirstName;
            }
            set
            {
                OnFirstNameChanging(value);
                ReportPropertyChanging("FirstName");
                _FirstName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FirstName");
                OnFirstNameChanged();
            }
        }
        private String _FirstName;
        partial void OnFirstNameChanging(String value);
        partial void OnFirstNameChanged();

        /// <summary> DateCreated </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 6)]
        public DateTime? DateCreated
        {
            get
            {
                return _DateCreated;
            }
            set
            {
                OnDateCreatedChanging(value);
                ReportPropertyChanging("DateCreated");
                _DateCreated = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateCreated");
                OnDateCreatedChanged();
            }
        }
        private DateTime? _DateCreated;
        partial void OnDateCreatedChanging(DateTime? value);
        partial void OnDateCreatedChanged();

        /// <summary> DateLastModified </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 7)]
        public DateTime? DateLastModified
        {
            get
            {
                return _DateLastModified;
            }
            set
            {
                OnDateLastModifiedChanging(value);
                ReportPropertyChanging("DateLastModified");
                _DateLastModified = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateLastModified");
                OnDateLastModifiedChanged();
            }
        }
        private DateTime? _DateLastModified;
        partial void OnDateLastModifiedChanging(DateTime? value);
        partial void OnDateLastModifiedChanged();

        /// <summary> Street </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 8)]
        public String Street
        {
            get
            {
                return _Street;
            }
            set
            {
                OnStreetChanging(value);
                ReportPropertyChanging("Street");
                _Street = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Street");
                OnStreetChanged();
            }
        }
        private String _Street;
        partial void OnStreetChanging(String value);
        partial void OnStreetChanged();

        /// <summary> StreetNumber </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 9)]
        public int? StreetNumber
        {
            get { return _StreetNumber; }
            set
            {
                OnStreetNumberChanging(value);
                ReportPropertyChanging("StreetNumber");
                _StreetNumber = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StreetNumber");
                OnStreetNumberChanged();
            }
        }
        private int? _StreetNumber = 0;
        partial void OnStreetNumberChanging(int? value);
        partial void OnStreetNumberChanged();

        /// <summary> PostCode </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 10)]
        public String PostCode
        {
            get
            {
                return _PostCode;
            }
            set
            {
                OnPostCodeChanging(value);
                ReportPropertyChanging("PostCode");
                _PostCode = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PostCode");
                OnPostCodeChanged();
            }
        }
        private String _PostCode;
        partial void OnPostCodeChanging(String value);
        partial void OnPostCodeChanged();

        /// <summary> City </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 11)]
        public String City
        {
            get
            {
                return _City;
            }
            set
            {
                OnCityChanging(value);
                ReportPropertyChanging("City");
                _City = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("City");
                OnCityChanged();
            }
        }
        private String _City;
        partial void OnCityChanging(String value);
        partial void OnCityChanged();

        /// <summary> Country </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 12)]
        public String Country
        {
            get
            {
                return _Country;
            }
            set
            {
                OnCountryChanging(value);
                ReportPropertyChanging("Country");
                _Country = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Country");
                OnCountryChanged();
            }
        }
        private String _Country;
        partial void OnCountryChanging(String value);
        partial void OnCountryChanged();

        /// <summary> BadgeNumber </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 13)]
        public String BadgeNumber
        {
            get
            {
                return _BadgeNumber;
            }
            set
            {
                OnBadgeNumberChanging(value);
                ReportPropertyChanging("BadgeNumber");
                _BadgeNumber = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BadgeNumber");
                OnBadgeNumberChanged();
            }
        }
        private String _BadgeNumber;
        partial void OnBadgeNumberChanging(String value);
        partial void OnBadgeNumberChanged();

        /// <summary> Title </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 14)]
        public String Title
        {
            get
            {
                return _Title;
            }
            set
            {
                OnTitleChanging(value);
                ReportPropertyChanging("Title");
                _Title = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Title");
                OnTitleChanged();
            }
        }
        private String _Title;
        partial void OnTitleChanging(String value);
        partial void OnTitleChanged();

        /// <summary> BadgeValidFrom </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 15)]
        public DateTime? BadgeValidFrom
        {
            get
            {
                return _BadgeValidFrom;
            }
            set
            {
                OnBadgeValidFromChanging(value);
                ReportPropertyChanging("BadgeValidFrom");
                _BadgeValidFrom = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("BadgeValidFrom");
                OnBadgeValidFromChanged();
            }
        }
        private DateTime? _BadgeValidFrom;
        partial void OnBadgeValidFromChanging(DateTime? value);
        partial void OnBadgeValidFromChanged();

        /// <summary> BadgeValidUntil </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 16)]
        public DateTime? BadgeValidUntil
        {
            get
            {
                return _BadgeValidUntil;
            }
            set
            {
                OnBadgeValidUntilChanging(value);
                ReportPropertyChanging("BadgeValidUntil");
                _BadgeValidUntil = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("BadgeValidUntil");
                OnBadgeValidUntilChanged();
            }
        }
        private DateTime? _BadgeValidUntil;
        partial void OnBadgeValidUntilChanging(DateTime? value);
        partial void OnBadgeValidUntilChanged();

        /// <summary> IsTemporary </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember(Order = 17)]
        public Boolean IsTemporary
        {
            get
            {
                return _IsTemporary;
            }
            set
            {
                OnIsTemporaryChanging(value);
                ReportPropertyChanging("IsTemporary");
                _IsTemporary = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsTemporary");
                OnIsTemporaryChanged();
            }
        }
        private Boolean _IsTemporary;
        partial void OnIsTemporaryChanging(Boolean value);
        partial void OnIsTemporaryChanged();

        /// <summary> UserId </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember(Order = 18)]
        public Guid UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                OnUserIdChanging(value);
                ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserId");
                OnUserIdChanged();
            }
        }
        private Guid _UserId;
        partial void OnUserIdChanging(Guid value);
        partial void OnUserIdChanged();

        /// <summary> ActiveFrom </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember(Order = 19)]
        public DateTime ActiveFrom
        {
            get
            {
                return _ActiveFrom;
            }
            set
            {
                OnActiveFromChanging(value);
                ReportPropertyChanging("ActiveFrom");
                _ActiveFrom = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ActiveFrom");
                OnActiveFromChanged();
            }
        }
        private DateTime _ActiveFrom;
        partial void OnActiveFromChanging(DateTime value);
        partial void OnActiveFromChanged();

        /// <summary> ActiveUntil </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 20)]
        public DateTime? ActiveUntil
        {
            get
            {
                return _ActiveUntil;
            }
            set
            {
                OnActiveUntilChanging(value);
                ReportPropertyChanging("ActiveUntil");
                _ActiveUntil = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ActiveUntil");
                OnActiveUntilChanged();
            }
        }
        private DateTime? _ActiveUntil;
        partial void OnActiveUntilChanging(DateTime? value);
        partial void OnActiveUntilChanged();

        /// <summary> BirthDate </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 21)]
        public DateTime? BirthDate
        {
            get
            {
                return _BirthDate;
            }
            set
            {
                OnBirthDateChanging(value);
                ReportPropertyChanging("BirthDate");
                _BirthDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("BirthDate");
                OnBirthDateChanged();
            }
        }
        private DateTime? _BirthDate;
        partial void OnBirthDateChanging(DateTime? value);
        partial void OnBirthDateChanged();

        /// <summary> District </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 22)]
        public String District
        {
            get
            {
                return _District;
            }
            set
            {
                OnDistrictChanging(value);
                ReportPropertyChanging("District");
                _District = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("District");
                OnDistrictChanged();
            }
        }
        private String _District;
        partial void OnDistrictChanging(String value);
        partial void OnDistrictChanged();

        /// <summary> Biography </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 23)]
        public String Biography
        {
            get
            {
                return _Biography;
            }
            set
            {
                OnBiographyChanging(value);
                ReportPropertyChanging("Biography");
                _Biography = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Biography");
                OnBiographyChanged();
            }
        }
        private String _Biography;
        partial void OnBiographyChanging(String value);
        partial void OnBiographyChanged();

        /// <summary> VotingWeight </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 24)]
        public Double? VotingWeight
        {
            get
            {
                return _VotingWeight;
            }
            set
            {
                OnVotingWeightChanging(value);
                ReportPropertyChanging("VotingWeight");
                _VotingWeight = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VotingWeight");
                OnVotingWeightChanged();
            }
        }
        private Double? _VotingWeight;
        partial void OnVotingWeightChanging(Double? value);
        partial void OnVotingWeightChanged();

        /// <summary> HaveVotingRight </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 25)]
        public Boolean? HaveVotingRight
        {
            get
            {
                return _HaveVotingRight;
            }
            set
            {
                OnHaveVotingRightChanging(value);
                ReportPropertyChanging("HaveVotingRight");
                _HaveVotingRight = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HaveVotingRight");
                OnHaveVotingRightChanged();
            }
        }
        private Boolean? _HaveVotingRight;
        partial void OnHaveVotingRightChanging(Boolean? value);
        partial void OnHaveVotingRightChanged();

        /// <summary> VotingRightByGroup </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 26)]
        public Boolean? VotingRightByGroup
        {
            get
            {
                return _VotingRightByGroup;
            }
            set
            {
                OnVotingRightByGroupChanging(value);
                ReportPropertyChanging("VotingRightByGroup");
                _VotingRightByGroup = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VotingRightByGroup");
                OnVotingRightByGroupChanged();
            }
        }
        private Boolean? _VotingRightByGroup;
        partial void OnVotingRightByGroupChanging(Boolean? value);
        partial void OnVotingRightByGroupChanged();

        /// <summary> UserName </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 27)]
        public String UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                OnUserNameChanging(value);
                ReportPropertyChanging("UserName");
                _UserName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UserName");
                OnUserNameChanged();
            }
        }
        private String _UserName;
        partial void OnUserNameChanging(String value);
        partial void OnUserNameChanged();

        /// <summary> Password </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 28)]
        public String Password
        {
            get
            {
                return _Password;
            }
            set
            {
                OnPasswordChanging(value);
                ReportPropertyChanging("Password");
                _Password = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Password");
                OnPasswordChanged();
            }
        }
        private String _Password;
        partial void OnPasswordChanging(String value);
        partial void OnPasswordChanged();

        /// <summary> Email </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 29)]
        public String Email
        {
            get
            {
                return _Email;
            }
            set
            {
                OnEmailChanging(value);
                ReportPropertyChanging("Email");
                _Email = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Email");
                OnEmailChanged();
            }
        }
        private String _Email;
        partial void OnEmailChanging(String value);
        partial void OnEmailChanged();

        /// <summary> PhoneNumber </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 30)]
        public String PhoneNumber
        {
            get
            {
                return _PhoneNumber;
            }
            set
            {
                OnPhoneNumberChanging(value);
                ReportPropertyChanging("PhoneNumber");
                _PhoneNumber = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PhoneNumber");
                OnPhoneNumberChanged();
            }
        }
        private String _PhoneNumber;
        partial void OnPhoneNumberChanging(String value);
        partial void OnPhoneNumberChanged();

        /// <summary> Profile </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 31)]
        public Int32? Profile
        {
            get
            {
                return _Profile;
            }
            set
            {
                OnProfileChanging(value);
                ReportPropertyChanging("Profile");
                _Profile = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Profile");
                OnProfileChanged();
            }
        }
        private Int32? _Profile;
        partial void OnProfileChanging(Int32? value);
        partial void OnProfileChanged();

        /// <summary> PinId </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember(Order = 32)]
        public String PinId
        {
            get
            {
                return _PinId;
            }
            set
            {
                OnPinIdChanging(value);
                ReportPropertyChanging("PinId");
                _PinId = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PinId");
                OnPinIdChanged();
            }
        }
        private String _PinId;
        partial void OnPinIdChanging(String value);
        partial void OnPinIdChanged();

        /// <summary> NumericKeypadData </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 33)]
        public String NumericKeypadData
        {
            get
            {
                return _NumericKeypadData;
            }
            set
            {
                OnNumericKeypadDataChanging(value);
                ReportPropertyChanging("NumericKeypadData");
                _NumericKeypadData = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumericKeypadData");
                OnNumericKeypadDataChanged();
            }
        }
        private String _NumericKeypadData;
        partial void OnNumericKeypadDataChanging(String value);
        partial void OnNumericKeypadDataChanged();

        /// <summary> MiddleName </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 34)]
        public String MiddleName
        {
            get
            {
                return _MiddleName;
            }
            set
            {
                OnMiddleNameChanging(value);
                ReportPropertyChanging("MiddleName");
                _MiddleName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MiddleName");
                OnMiddleNameChanged();
            }
        }
        private String _MiddleName;
        partial void OnMiddleNameChanging(String value);
        partial void OnMiddleNameChanged();

        /// <summary> BackupBadgeNumber </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 35)]
        public String BackupBadgeNumber
        {
            get
            {
                return _BackupBadgeNumber;
            }
            set
            {
                OnBackupBadgeNumberChanging(value);
                ReportPropertyChanging("BackupBadgeNumber");
                _BackupBadgeNumber = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BackupBadgeNumber");
                OnBackupBadgeNumberChanged();
            }
        }
        private String _BackupBadgeNumber;
        partial void OnBackupBadgeNumberChanging(String value);
        partial void OnBackupBadgeNumberChanged();

        /// <summary> AuthorityBadgeNumber </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember(Order = 36)]
        public String AuthorityBadgeNumber
        {
            get
            {
                return _AuthorityBadgeNumber;
            }
            set
            {
                OnAuthorityBadgeNumberChanging(value);
                ReportPropertyChanging("AuthorityBadgeNumber");
                _AuthorityBadgeNumber = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("AuthorityBadgeNumber");
                OnAuthorityBadgeNumberChanged();
            }
        }
        private String _AuthorityBadgeNumber;
        partial void OnAuthorityBadgeNumberChanging(String value);
        partial void OnAuthorityBadgeNumberChanged();

        /// <summary> DefaultNameplateLayout </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember(Order = 37)]
        public String DefaultNameplateLayout
        {
            get
            {
                return _DefaultNameplateLayout;
            }
            set
            {
                OnDefaultNameplateLayoutChanging(value);
                ReportPropertyChanging("DefaultNameplateLayout");
                _DefaultNameplateLayout = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DefaultNameplateLayout");
                OnDefaultNameplateLayoutChanged();
            }
        }
        private String _DefaultNameplateLayout;
        partial void OnDefaultNameplateLayoutChanging(String value);
        partial void OnDefaultNameplateLayoutChanged();

        #endregion

        #region Navigation Properties

        /// <summary> LecturerAgendaItem </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.Xml.Serialization.SoapIgnore]
        [DataMember(Order = 38)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "UserLecturerAgendaItem", "LecturerAgendaItem")]
        public EntityCollection<LecturerAgendaItem> LecturerAgendaItems
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<LecturerAgendaItem>("CoCoS.DataAccess.UserLecturerAgendaItem", "LecturerAgendaItem");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<LecturerAgendaItem>("CoCoS.DataAccess.UserLecturerAgendaItem", "LecturerAgendaItem", value);
                }
            }
        }

        /// <summary> MeetingUser </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.Xml.Serialization.SoapIgnore]
        [DataMember(Order = 39)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "UserMeetingUser", "MeetingUser")]
        public EntityCollection<MeetingUser> MeetingUsers
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MeetingUser>("CoCoS.DataAccess.UserMeetingUser", "MeetingUser");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MeetingUser>("CoCoS.DataAccess.UserMeetingUser", "MeetingUser", value);
                }
            }
        }

        /// <summary> Group </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.Xml.Serialization.SoapIgnore]
        [DataMember(Order = 40)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "UserGroup", "Group")]
        public EntityCollection<Group> Groups
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Group>("CoCoS.DataAccess.UserGroup", "Group");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Group>("CoCoS.DataAccess.UserGroup", "Group", value);
                }
            }
        }

        /// <summary> BinaryData </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.Xml.Serialization.SoapIgnore]
        [DataMember(Order = 41)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "BinaryDataUser", "BinaryData")]
        public BinaryData PictureData
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataUser", "BinaryData").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataUser", "BinaryData").Value = value;
            }
        }

        [Browsable(false)]
        public EntityReference<BinaryData> PictureDataReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataUser", "BinaryData"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<BinaryData>("CoCoS.DataAccess.BinaryDataUser", "BinaryData", value);
                }
            }
        }

        /// <summary> UserField </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.Xml.Serialization.SoapIgnore]
        [DataMember(Order = 42)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "UserCustomUserField", "CustomUserField")]
        public EntityCollection<CustomUserField> CustomUserField
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CustomUserField>("CoCoS.DataAccess.UserCustomUserField", "CustomUserField");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CustomUserField>("CoCoS.DataAccess.UserCustomUserField", "CustomUserField", value);
                }
            }
        }

        /// <summary> AuthorityFromUser </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.Xml.Serialization.SoapIgnore]
        [DataMember(Order = 43)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "UserAuthority", "Authority")]
        public EntityCollection<Authority> AuthorityGivens
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Authority>("CoCoS.DataAccess.UserAuthority", "Authority");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Authority>("CoCoS.DataAccess.UserAuthority", "Authority", value);
                }
            }
        }

        /// <summary> AuthorityToUser </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.Xml.Serialization.SoapIgnore]
        [DataMember(Order = 44)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "AuthorityUser", "Authority")]
        public EntityCollection<Authority> AuthorityReceives
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Authority>("CoCoS.DataAccess.AuthorityUser", "Authority");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Authority>("CoCoS.DataAccess.AuthorityUser", "Authority", value);
                }
            }
        }

        /// <summary> OptionalField </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.Xml.Serialization.SoapIgnore]
        [DataMember(Order = 45)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "UserOptionalField", "OptionalField")]
        public EntityCollection<OptionalField> OptionalFields
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<OptionalField>("CoCoS.DataAccess.UserOptionalField", "OptionalField");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<OptionalField>("CoCoS.DataAccess.UserOptionalField", "OptionalField", value);
                }
            }
        }

        /// <summary> NameplateBitmap </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.Xml.Serialization.SoapIgnore]
        [DataMember(Order = 46)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "UserNameplateBitmap", "NameplateBitmap")]
        public EntityCollection<NameplateBitmap> NameplateBitmaps
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NameplateBitmap>("CoCoS.DataAccess.UserNameplateBitmap", "NameplateBitmap");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NameplateBitmap>("CoCoS.DataAccess.UserNameplateBitmap", "NameplateBitmap", value);
                }
            }
        }

        /// <summary> FingerprintData </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.Xml.Serialization.SoapIgnore]
        [DataMember(Order = 47)]
        [EdmRelationshipNavigationProperty("CoCoS.DataAccess", "UserFingerprintData", "FingerprintData")]
        public EntityCollection<FingerprintData> Fingerprints
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FingerprintData>("CoCoS.DataAccess.UserFingerprintData", "FingerprintData");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FingerprintData>("CoCoS.DataAccess.UserFingerprintData", "FingerprintData", value);
                }
            }
        }

        #endregion

        #region CoCoS Infos

        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        public User()
            : base()
        {
            // Hiermit in den Zustand CoCoSObjectState.unchanged initialisieren
            CoCoSEditState = ObjectState.Unchanged;
        }

        #endregion

        #region Einfaches Objektkopieren

        private User ScaleCopy()
        {
            User copy = new User
            {
                Id = Id,
                IsTemporary = IsTemporary,
                PictureData = PictureData,
                Name = Name,
                MiddleName = MiddleName,
                FirstName = FirstName,
                DateCreated = DateCreated,
                DateLastModified = DateLastModified,
                Street = Street,
                StreetNumber = StreetNumber,
                PostCode = PostCode,
                City = City,
                Country = Country,
                BadgeNumber = BadgeNumber,
                Title = Title,
                BadgeValidFrom = BadgeValidFrom,
                BadgeValidUntil = BadgeValidUntil,
                UserId = UserId,
                ActiveFrom = ActiveFrom,
                ActiveUntil = ActiveUntil,
                BirthDate = BirthDate,
                District = District,
                Biography = Biography,
                VotingWeight = VotingWeight,
                HaveVotingRight = HaveVotingRight,
                VotingRightByGroup = VotingRightByGroup,
                UserName = UserName,
                Password = Password,
                Email = Email,
                PhoneNumber = PhoneNumber,
                Profile = Profile,
                PinId = PinId,
                PicturePath = PicturePath,
                NumericKeypadData = NumericKeypadData,
                BackupBadgeNumber = BackupBadgeNumber,
                AuthorityBadgeNumber = AuthorityBadgeNumber,
                DefaultNameplateLayout = DefaultNameplateLayout,
            };
            return copy;
        }

        private OptionalField CopyOptionalField(OptionalField optionalToCopy)
        {
            var copy = new OptionalField
            {
                Id = optionalToCopy.Id,
                Index = optionalToCopy.Index,
                Key = optionalToCopy.Key,
                Value = optionalToCopy.Value,
                IsTemplate = optionalToCopy.IsTemplate,
            };
            return copy;
        }

        private Group CopyGroup(Group groupToCopy)
        {
            var copy = new Group
            {
                Id = groupToCopy.Id,
                Color = groupToCopy.Color,
                Name = groupToCopy.Name,
                ActiveFrom = groupToCopy.ActiveFrom,
                ActiveUntil = groupToCopy.ActiveUntil,
                VotingRight = groupToCopy.VotingRight,
                VotingWeight = groupToCopy.VotingWeight
            };
            return copy;
        }

        private Authority CopyAuthority(Authority authorityToCopy)
        {
            var copy = new Authority
            {
                Id = authorityToCopy.Id,
                StartTime = authorityToCopy.StartTime,
                EndTime = authorityToCopy.EndTime,
                BadgeNumber = authorityToCopy.BadgeNumber,
                IsTimePeriod = authorityToCopy.IsTimePeriod,
                Type = authorityToCopy.Type,
                IsExpired = authorityToCopy.IsExpired,
                MeetingId = authorityToCopy.MeetingId
            };
            return copy;
        }

        private CustomUserField CopyCustomUserField(CustomUserField userFieldToCopy)
        {
            var copy = new CustomUserField
            {
                Id = userFieldToCopy.Id,
                DefaultName = userFieldToCopy.DefaultName,
                Value = userFieldToCopy.Value
            };
            return copy;
        }

        private FingerprintData CopyFingerprintData(FingerprintData fingerprint)
        {
            var copy = new FingerprintData
            {
                Id = fingerprint.Id,
                Data = fingerprint.Data,
                Index = fingerprint.Index,
                UserId = fingerprint.UserId
            };
            return copy;
        }

        public User CopyThisInstance()
        {
            var copy = ScaleCopy();
            
            #region Entity-Referenzen

            if (copy.OptionalFields == null)
                copy.OptionalFields = new EntityCollection<OptionalField>();
            if (copy.AuthorityGivens == null)
                copy.AuthorityGivens = new EntityCollection<Authority>();
            if (copy.AuthorityReceives == null)
                copy.AuthorityReceives = new EntityCollection<Authority>();
            if (copy.Groups == null)
                copy.Groups = new EntityCollection<Group>();
            if (copy.CustomUserField == null)
                copy.CustomUserField = new EntityCollection<CustomUserField>();
            if (copy.Fingerprints == null)
                copy.Fingerprints = new EntityCollection<FingerprintData>();

            foreach (OptionalField optionalFields in OptionalFields)
                copy.OptionalFields.Add(CopyOptionalField(optionalFields));
            
            foreach (Group group in Groups)
                copy.Groups.Add(CopyGroup(group));

            foreach (Authority authority in AuthorityGivens)
                copy.AuthorityGivens.Add(CopyAuthority(authority));

            foreach (Authority authority in AuthorityReceives)
                copy.AuthorityReceives.Add(CopyAuthority(authority));

            foreach (CustomUserField userField in CustomUserField)
                copy.CustomUserField.Add(CopyCustomUserField(userField));

            foreach (FingerprintData fingerprint in Fingerprints)
                copy.Fingerprints.Add(CopyFingerprintData(fingerprint));

            #endregion

            return copy;
        }
        #endregion

        #region Benutzerdefinierte Eigenschaften

        public string FullName { get { return Name + " " + FirstName; } }

        /// <summary> Volle Namensanzeige für Akkreditieruungsausweis </summary>
        public string AuthorityFullName { get { return Name + " " + FirstName + " [A]"; } }

        /// <summary> User-Event </summary>
        public new event PropertyChangedEventHandler PropertyChanged
        {
            add { base.PropertyChanged += value; }
            remove { base.PropertyChanged -= value; }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary> Create instance </summary>
        public static User CreateUser(int id, global::System.String name, global::System.String firstName, global::System.Guid userId, global::System.DateTime activeFrom, global::System.String pinId, global::System.String authorityBadgeNumber, global::System.String defaultNameplateLayout)
        {
            return new User { Id = id, Name = name, FirstName = firstName, UserId = userId, ActiveFrom = activeFrom, PinId = pinId, AuthorityBadgeNumber = authorityBadgeNumber, DefaultNameplateLayout = defaultNameplateLayout };
        }

        public string CreateBiography(string biography)
        {
            //Wir lesen eine Ressource aus und geben sie zurueck.
            try
            {
                using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("CoCoS.DataAccess.DataTemplate.DefaultBiographyTemplate.txt")))
                {
                    string output = sr.ReadToEnd();
                    return string.Format(output, biography);
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Überprüft eine Badgenummer auf ihre Gültigkeit
        /// </summary>
        /// <param name="badge">Badgenummer</param>
        /// <returns></returns>
        public bool ValidateBadge(string badge)
        {
            if (string.IsNullOrEmpty(badge))
                return false;

            return (ValidateBadgeNumber(badge) || ValidateBackupBadge(badge) || ValidateAuthorityBadge(badge));
        }

        public bool ValidateBadgeNumber(string badgeNumber)
        {
            if (string.IsNullOrEmpty(badgeNumber))
                return false;

            return badgeNumber.Equals(BadgeNumber, StringComparison.InvariantCultureIgnoreCase);
        }

        public bool ValidateBackupBadge(string badgeNumber)
        {
            if (string.IsNullOrEmpty(badgeNumber))
                return false;

            return badgeNumber.Equals(BackupBadgeNumber, StringComparison.InvariantCultureIgnoreCase);
        }

        public bool ValidateAuthorityBadge(string badgeNumber)
        {
            if (string.IsNullOrEmpty(badgeNumber))
                return false;

            return badgeNumber.Equals(AuthorityBadgeNumber, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Überprüft den NumericKeypadData auf seine Gültigkeit
        /// </summary>
        /// <param name="keypad"></param>
        /// <returns></returns>
        public bool ValidateKeypad(string keypad)
        {
            if (string.IsNullOrEmpty(keypad))
                return false;

            return !String.IsNullOrEmpty(NumericKeypadData) && NumericKeypadData.Equals(keypad, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Überprüft einen Id auf seine Gültigkeit
        /// </summary>
        /// <param name="delegateId">Delegate Id</param>
        /// <returns></returns>
        public bool ValidateId(int delegateId)
        {
            return Id == delegateId;
        }

        public byte[] GetNameplateDataOf(int bitmapIndex)
        {
            var bitmap = NameplateBitmaps.SingleOrDefault(x => x.Order == bitmapIndex);
            if (bitmap == null)
                return null;
            return bitmap.BitmapData == null ? null : bitmap.BitmapData.Data;
        }
        #endregion
    }
}
