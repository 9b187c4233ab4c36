/*
 * Maps a meeting row of the CoCoS.DataAccess model onto an Entity Framework EntityObject with 33
 * scalar properties and 21 navigation properties, eight of which also have a companion Reference
 * property. Scalar setters report each change to the change tracker around the field write, and
 * navigation ends have no fields but are read from the RelationshipManager on every access. On top
 * of the mapping, IsEnded, IsEditing and MeetingState interpret the State string, and
 * IsFingerprintEnabled tests one bit of LoginAuthenticationType. CopyNewInstance builds an unsaved
 * copy with its own speech-time settings, meeting users and agenda.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// A meeting: its schedule and state, how delegates log in, and its agenda, participants,
    /// rooms, groups, speech-time settings and logs.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="Meeting")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Meeting : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new Meeting object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="title">Initial value of the Title property.</param>
        /// <param name="state">Initial value of the State property.</param>
        /// <param name="isTemplateMeeting">Initial value of the IsTemplateMeeting property.</param>
        /// <param name="defaultLanguageId">Initial value of the DefaultLanguageId property.</param>
        /// <param name="isAutostartTemplateMeeting">Initial value of the IsAutostartTemplateMeeting property.</param>
        /// <param name="nameplateEnabled">Initial value of the NameplateEnabled property.</param>
        /// <param name="frontBitmap">Initial value of the FrontBitmap property.</param>
        /// <param name="backBitmap">Initial value of the BackBitmap property.</param>
        /// <param name="coconAuthenticationMode">Initial value of the CoconAuthenticationMode property.</param>
        /// <param name="loginAuthenticationType">Initial value of the LoginAuthenticationType property.</param>
        /// <param name="isParticipantMandatory">Initial value of the IsParticipantMandatory property.</param>
        public static Meeting CreateMeeting(int id, string title, string state, bool isTemplateMeeting, int defaultLanguageId, bool isAutostartTemplateMeeting, bool nameplateEnabled, int frontBitmap, int backBitmap, int coconAuthenticationMode, int loginAuthenticationType, bool isParticipantMandatory)
        {
            // Takes exactly the twelve scalars the model marks non-nullable. The nullable ones
            // stay null, and every navigation end stays empty until set or loaded.
            Meeting meeting = new Meeting();
            meeting.Id = id;
            // Title and State go through SetValidValue with isNullable false, so a null for either
            // throws before the meeting is returned.
            meeting.Title = title;
            meeting.State = state;
            meeting.IsTemplateMeeting = isTemplateMeeting;
            // Only the number is stored; the DefaultLanguage navigation on MeetingLanguage is a
            // separate end and is not set by this factory.
            meeting.DefaultLanguageId = defaultLanguageId;
            meeting.IsAutostartTemplateMeeting = isAutostartTemplateMeeting;
            meeting.NameplateEnabled = nameplateEnabled;
            meeting.FrontBitmap = frontBitmap;
            meeting.BackBitmap = backBitmap;
            meeting.CoconAuthenticationMode = coconAuthenticationMode;
            // LoginAuthenticationType is read later as a set of flags by IsFingerprintEnabled, so
            // the value passed here decides that property. For example, 2 or 3 turns it on and 1
            // leaves it off.
            meeting.LoginAuthenticationType = loginAuthenticationType;
            meeting.IsParticipantMandatory = isParticipantMandatory;
            return meeting;
        }
        #endregion

        #region Events

        /// <summary>
        /// Raised only through RaisePropertyChanged; the scalar setters report through
        /// ReportPropertyChanged of the EntityObject base instead.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Reading the delegate into a local once means an unsubscribe on another thread cannot
            // leave a null between the test and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute(Order = 2)]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Only the key setter compares before reporting, so assigning the current Id again
                // records nothing; every other scalar setter below reports each assignment.
                if (_Id != value)
                {
                    // The changing report must come while the field still holds the old value and
                    // the changed report after the new value is stored. Without this pair the
                    // change tracker misses the edit and SaveChanges does not write it.
                    this.ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        /// <summary>
        /// Stays 0 on a meeting returned by CopyNewInstance, since Id is the one scalar that method
        /// leaves out.
        /// </summary>
        private int _Id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 3)]
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                this.ReportPropertyChanging("Title");
                _Title = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Title");
            }
        }
        private string _Title;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 4)]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                // true allows null, so a meeting may have no description.
                _Description = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
            }
        }
        private string _Description;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 5)]
        public Nullable<System.DateTime> Start
        {
            get
            {
                return _Start;
            }
            set
            {
                this.ReportPropertyChanging("Start");
                // Nothing here compares Start with End or MeetingTime; each of the three is stored
                // on its own, and null is allowed.
                _Start = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Start");
            }
        }
        private Nullable<System.DateTime> _Start;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 6)]
        public Nullable<System.DateTime> End
        {
            get
            {
                return _End;
            }
            set
            {
                this.ReportPropertyChanging("End");
                _End = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("End");
            }
        }
        private Nullable<System.DateTime> _End;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 7)]
        public string State
        {
            get
            {
                // Free text as far as this entity goes. IsEnded, IsEditing and MeetingState below
                // read their answers from it, and the MeetingState setter writes it.
                return _State;
            }
            set
            {
                this.ReportPropertyChanging("State");
                // false rejects null, so State always holds some string once set. Text that names
                // no MeetingStatus member is still accepted here; the MeetingState getter maps it
                // to None.
                _State = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("State");
            }
        }
        private string _State;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 8)]
        public Nullable<bool> IsTemporary
        {
            get
            {
                return _IsTemporary;
            }
            set
            {
                this.ReportPropertyChanging("IsTemporary");
                // Nullable, so null is stored distinctly from false; a reader needing a plain bool
                // has to decide what null means.
                _IsTemporary = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsTemporary");
            }
        }
        private Nullable<bool> _IsTemporary;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 9)]
        public bool IsTemplateMeeting
        {
            get
            {
                return _IsTemplateMeeting;
            }
            set
            {
                this.ReportPropertyChanging("IsTemplateMeeting");
                // A required bool, unlike IsTemporary; an object made with new keeps false until
                // set.
                _IsTemplateMeeting = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsTemplateMeeting");
            }
        }
        private bool _IsTemplateMeeting;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 10)]
        public int DefaultLanguageId
        {
            get
            {
                return _DefaultLanguageId;
            }
            set
            {
                this.ReportPropertyChanging("DefaultLanguageId");
                // A required int; the default is 0 until CreateMeeting or a caller sets it, and
                // CopyNewInstance carries it over as is.
                _DefaultLanguageId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DefaultLanguageId");
            }
        }
        private int _DefaultLanguageId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 11)]
        public Nullable<System.TimeSpan> MeetingTime
        {
            get
            {
                return _MeetingTime;
            }
            set
            {
                this.ReportPropertyChanging("MeetingTime");
                // MeetingTime and WantedMeetingTime are independent nullable TimeSpans; neither
                // setter checks the other or the Start and End times.
                _MeetingTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MeetingTime");
            }
        }
        private Nullable<System.TimeSpan> _MeetingTime;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 12)]
        public Nullable<System.TimeSpan> WantedMeetingTime
        {
            get
            {
                return _WantedMeetingTime;
            }
            set
            {
                this.ReportPropertyChanging("WantedMeetingTime");
                _WantedMeetingTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("WantedMeetingTime");
            }
        }
        private Nullable<System.TimeSpan> _WantedMeetingTime;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 13)]
        public string TCastCode
        {
            get
            {
                return _TCastCode;
            }
            set
            {
                this.ReportPropertyChanging("TCastCode");
                // true allows a null code; CopyNewInstance copies the code together with IsTCasted
                // and TcastProfileIndex.
                _TCastCode = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("TCastCode");
            }
        }
        private string _TCastCode;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 14)]
        public Nullable<bool> IsTCasted
        {
            get
            {
                return _IsTCasted;
            }
            set
            {
                this.ReportPropertyChanging("IsTCasted");
                _IsTCasted = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsTCasted");
            }
        }
        private Nullable<bool> _IsTCasted;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 15)]
        public Nullable<short> TcastProfileIndex
        {
            get
            {
                return _TcastProfileIndex;
            }
            set
            {
                this.ReportPropertyChanging("TcastProfileIndex");
                // Stored as a nullable short, so values outside −32768 to 32767 cannot be held.
                _TcastProfileIndex = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TcastProfileIndex");
            }
        }
        private Nullable<short> _TcastProfileIndex;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 16)]
        public Nullable<bool> IsTitleEditable
        {
            get
            {
                return _IsTitleEditable;
            }
            set
            {
                this.ReportPropertyChanging("IsTitleEditable");
                _IsTitleEditable = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsTitleEditable");
            }
        }
        private Nullable<bool> _IsTitleEditable;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 17)]
        public Nullable<int> AgendaItemEditOption
        {
            get
            {
                return _AgendaItemEditOption;
            }
            set
            {
                this.ReportPropertyChanging("AgendaItemEditOption");
                // A nullable int with no range check in the setter; any int or null is stored.
                _AgendaItemEditOption = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AgendaItemEditOption");
            }
        }
        private Nullable<int> _AgendaItemEditOption;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 18)]
        public Nullable<bool> IsPrint
        {
            get
            {
                return _IsPrint;
            }
            set
            {
                this.ReportPropertyChanging("IsPrint");
                _IsPrint = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsPrint");
            }
        }
        private Nullable<bool> _IsPrint;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 19)]
        public string VoteMaster
        {
            get
            {
                return _VoteMaster;
            }
            set
            {
                this.ReportPropertyChanging("VoteMaster");
                // A nullable string whose use is switched by IsVoteMasterUsed below; the two are
                // stored and copied independently.
                _VoteMaster = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("VoteMaster");
            }
        }
        private string _VoteMaster;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 20)]
        public Nullable<bool> IsVoteMasterUsed
        {
            get
            {
                return _IsVoteMasterUsed;
            }
            set
            {
                this.ReportPropertyChanging("IsVoteMasterUsed");
                _IsVoteMasterUsed = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsVoteMasterUsed");
            }
        }
        private Nullable<bool> _IsVoteMasterUsed;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 21)]
        public Nullable<bool> ShowSeatNames
        {
            get
            {
                return _ShowSeatNames;
            }
            set
            {
                this.ReportPropertyChanging("ShowSeatNames");
                // ShowSeatNames, ShowDelegateNames and ShowGroupNames are three separate nullable
                // flags, each reported and serialized on its own.
                _ShowSeatNames = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ShowSeatNames");
            }
        }
        private Nullable<bool> _ShowSeatNames;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 22)]
        public Nullable<bool> ShowDelegateNames
        {
            get
            {
                return _ShowDelegateNames;
            }
            set
            {
                this.ReportPropertyChanging("ShowDelegateNames");
                _ShowDelegateNames = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ShowDelegateNames");
            }
        }
        private Nullable<bool> _ShowDelegateNames;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 23)]
        public Nullable<bool> ShowGroupNames
        {
            get
            {
                return _ShowGroupNames;
            }
            set
            {
                this.ReportPropertyChanging("ShowGroupNames");
                _ShowGroupNames = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ShowGroupNames");
            }
        }
        private Nullable<bool> _ShowGroupNames;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 24)]
        public Nullable<int> MeetingAuthenticationMod
        {
            get
            {
                return _MeetingAuthenticationMod;
            }
            set
            {
                this.ReportPropertyChanging("MeetingAuthenticationMod");
                // A nullable int kept apart from the required CoconAuthenticationMode; the two are
                // stored and copied independently, and nothing here keeps them in step.
                _MeetingAuthenticationMod = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MeetingAuthenticationMod");
            }
        }
        private Nullable<int> _MeetingAuthenticationMod;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 25)]
        public Nullable<int> MeetingAuthenticationType
        {
            get
            {
                return _MeetingAuthenticationType;
            }
            set
            {
                this.ReportPropertyChanging("MeetingAuthenticationType");
                // Separate from LoginAuthenticationType: IsFingerprintEnabled reads only that
                // other property, never this one.
                _MeetingAuthenticationType = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MeetingAuthenticationType");
            }
        }
        private Nullable<int> _MeetingAuthenticationType;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 26)]
        public bool IsAutostartTemplateMeeting
        {
            get
            {
                return _IsAutostartTemplateMeeting;
            }
            set
            {
                this.ReportPropertyChanging("IsAutostartTemplateMeeting");
                // A required bool, set by CreateMeeting and copied by CopyNewInstance, so a copy
                // of an autostart template is itself marked as one.
                _IsAutostartTemplateMeeting = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsAutostartTemplateMeeting");
            }
        }
        private bool _IsAutostartTemplateMeeting;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 27)]
        public bool NameplateEnabled
        {
            get
            {
                return _NameplateEnabled;
            }
            set
            {
                this.ReportPropertyChanging("NameplateEnabled");
                _NameplateEnabled = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("NameplateEnabled");
            }
        }
        private bool _NameplateEnabled;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 28)]
        public int FrontBitmap
        {
            get
            {
                return _FrontBitmap;
            }
            set
            {
                this.ReportPropertyChanging("FrontBitmap");
                // FrontBitmap and BackBitmap are required ints that CreateMeeting takes as
                // arguments; they are stored as plain numbers with no check.
                _FrontBitmap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FrontBitmap");
            }
        }
        private int _FrontBitmap;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 29)]
        public int BackBitmap
        {
            get
            {
                return _BackBitmap;
            }
            set
            {
                this.ReportPropertyChanging("BackBitmap");
                _BackBitmap = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BackBitmap");
            }
        }
        private int _BackBitmap;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 30)]
        public string Nameplate_Layout
        {
            get
            {
                return _Nameplate_Layout;
            }
            set
            {
                this.ReportPropertyChanging("Nameplate_Layout");
                // true allows null, so a meeting may have no layout text even when
                // NameplateEnabled is true.
                _Nameplate_Layout = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Nameplate_Layout");
            }
        }
        private string _Nameplate_Layout;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 31)]
        public int CoconAuthenticationMode
        {
            get
            {
                return _CoconAuthenticationMode;
            }
            set
            {
                this.ReportPropertyChanging("CoconAuthenticationMode");
                _CoconAuthenticationMode = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CoconAuthenticationMode");
            }
        }
        private int _CoconAuthenticationMode;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 32)]
        public int LoginAuthenticationType
        {
            get
            {
                return _LoginAuthenticationType;
            }
            set
            {
                this.ReportPropertyChanging("LoginAuthenticationType");
                // Read bitwise by IsFingerprintEnabled, so one value can carry several flags at
                // once.
                _LoginAuthenticationType = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("LoginAuthenticationType");
            }
        }
        private int _LoginAuthenticationType;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 33)]
        public Nullable<bool> UseInstantAdvancedSpeechTimer
        {
            get
            {
                return _UseInstantAdvancedSpeechTimer;
            }
            set
            {
                this.ReportPropertyChanging("UseInstantAdvancedSpeechTimer");
                _UseInstantAdvancedSpeechTimer = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UseInstantAdvancedSpeechTimer");
            }
        }
        private Nullable<bool> _UseInstantAdvancedSpeechTimer;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 34)]
        public bool IsParticipantMandatory
        {
            get
            {
                return _IsParticipantMandatory;
            }
            set
            {
                this.ReportPropertyChanging("IsParticipantMandatory");
                // A required bool, passed to CreateMeeting and carried over by CopyNewInstance.
                _IsParticipantMandatory = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsParticipantMandatory");
            }
        }
        private bool _IsParticipantMandatory;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 35)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingLanguage", "Language")]
        public Language DefaultLanguage
        {
            get
            {
                // Returns Value of the EntityReference on MeetingLanguage; the result is null when
                // no language is related to this end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Language>("CoCoS.DataAccess.MeetingLanguage", "Language").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Language>("CoCoS.DataAccess.MeetingLanguage", "Language").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<Language> DefaultLanguageReference
        {
            get
            {
                // Exposes the EntityReference itself for Load, IsLoaded or EntityKey, and it can
                // be passed to LoadWithRetry. BrowsableAttribute(false) keeps it out of property
                // grids.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Language>("CoCoS.DataAccess.MeetingLanguage", "Language");
            }
            set
            {
                // A null assignment is ignored; only a non-null reference reaches
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Language>("CoCoS.DataAccess.MeetingLanguage", "Language", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 36)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AgendaMeeting", "Agenda")]
        public Agenda Agenda
        {
            get
            {
                // CopyNewInstance reads this Value and copies the agenda only when it is not null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenda>("CoCoS.DataAccess.AgendaMeeting", "Agenda").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenda>("CoCoS.DataAccess.AgendaMeeting", "Agenda").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<Agenda> AgendaReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenda>("CoCoS.DataAccess.AgendaMeeting", "Agenda");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Agenda>("CoCoS.DataAccess.AgendaMeeting", "Agenda", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 37)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingUserMeeting", "MeetingUser")]
        public EntityCollection<MeetingUser> MeetingUsers
        {
            get
            {
                // CopyNewInstance copies each member this collection yields and adds every copy to
                // the new meeting's own MeetingUsers.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MeetingUser>("CoCoS.DataAccess.MeetingUserMeeting", "MeetingUser");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MeetingUser>("CoCoS.DataAccess.MeetingUserMeeting", "MeetingUser", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 38)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingMeetingRoom", "MeetingRoom")]
        public EntityCollection<MeetingRoom> MeetingRooms
        {
            get
            {
                // Not copied by CopyNewInstance, so a copy starts with no rooms.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MeetingRoom>("CoCoS.DataAccess.MeetingMeetingRoom", "MeetingRoom");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MeetingRoom>("CoCoS.DataAccess.MeetingMeetingRoom", "MeetingRoom", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 39)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "ConferenceSettingsMeeting", "ConferenceSettings")]
        public ConferenceSettings ConferenceSettings
        {
            get
            {
                // CopyNewInstance assigns this same object to the copy rather than copying it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ConferenceSettings>("CoCoS.DataAccess.ConferenceSettingsMeeting", "ConferenceSettings").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ConferenceSettings>("CoCoS.DataAccess.ConferenceSettingsMeeting", "ConferenceSettings").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<ConferenceSettings> ConferenceSettingsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ConferenceSettings>("CoCoS.DataAccess.ConferenceSettingsMeeting", "ConferenceSettings");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ConferenceSettings>("CoCoS.DataAccess.ConferenceSettingsMeeting", "ConferenceSettings", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 40)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingGroupMeeting", "MeetingGroup")]
        public EntityCollection<MeetingGroup> MeetingGroups
        {
            get
            {
                // This meeting-to-meeting-group association is separate from Group.MeetingGroups,
                // which uses MeetingGroupGroup.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MeetingGroup>("CoCoS.DataAccess.MeetingGroupMeeting", "MeetingGroup");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MeetingGroup>("CoCoS.DataAccess.MeetingGroupMeeting", "MeetingGroup", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 41)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "IndividualSpeechTimeSettingsMeeting", "IndividualSpeechTimeSettings")]
        public IndividualSpeechTimeSettings IndividualSpeechTimeSettings
        {
            get
            {
                // Single-valued; CopyNewInstance replaces it on the copy with the result of its
                // CopyThisInstance when it is not null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IndividualSpeechTimeSettings>("CoCoS.DataAccess.IndividualSpeechTimeSettingsMeeting", "IndividualSpeechTimeSettings").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IndividualSpeechTimeSettings>("CoCoS.DataAccess.IndividualSpeechTimeSettingsMeeting", "IndividualSpeechTimeSettings").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<IndividualSpeechTimeSettings> IndividualSpeechTimeSettingsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IndividualSpeechTimeSettings>("CoCoS.DataAccess.IndividualSpeechTimeSettingsMeeting", "IndividualSpeechTimeSettings");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<IndividualSpeechTimeSettings>("CoCoS.DataAccess.IndividualSpeechTimeSettingsMeeting", "IndividualSpeechTimeSettings", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 42)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingSpeechTimeSettingsMeeting", "MeetingSpeechTimeSettings")]
        public MeetingSpeechTimeSettings MeetingSpeechTimeSettings
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MeetingSpeechTimeSettings>("CoCoS.DataAccess.MeetingSpeechTimeSettingsMeeting", "MeetingSpeechTimeSettings").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MeetingSpeechTimeSettings>("CoCoS.DataAccess.MeetingSpeechTimeSettingsMeeting", "MeetingSpeechTimeSettings").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<MeetingSpeechTimeSettings> MeetingSpeechTimeSettingsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MeetingSpeechTimeSettings>("CoCoS.DataAccess.MeetingSpeechTimeSettingsMeeting", "MeetingSpeechTimeSettings");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<MeetingSpeechTimeSettings>("CoCoS.DataAccess.MeetingSpeechTimeSettingsMeeting", "MeetingSpeechTimeSettings", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 43)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "GroupSpeechTimeSettingsMeeting", "GroupSpeechTimeSettings")]
        public GroupSpeechTimeSettings GroupSpeechTimeSettings
        {
            get
            {
                // Single-valued end of GroupSpeechTimeSettingsMeeting. The settings side holds a
                // Meetings collection, so several meetings can point at one settings object;
                // CopyNewInstance instead gives a copy its own.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<GroupSpeechTimeSettings>("CoCoS.DataAccess.GroupSpeechTimeSettingsMeeting", "GroupSpeechTimeSettings").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<GroupSpeechTimeSettings>("CoCoS.DataAccess.GroupSpeechTimeSettingsMeeting", "GroupSpeechTimeSettings").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<GroupSpeechTimeSettings> GroupSpeechTimeSettingsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<GroupSpeechTimeSettings>("CoCoS.DataAccess.GroupSpeechTimeSettingsMeeting", "GroupSpeechTimeSettings");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<GroupSpeechTimeSettings>("CoCoS.DataAccess.GroupSpeechTimeSettingsMeeting", "GroupSpeechTimeSettings", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 44)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AgendaItemSpeechTimeSettingsMeeting", "AgendaItemSpeechTimeSettings")]
        public AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettings
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AgendaItemSpeechTimeSettings>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsMeeting", "AgendaItemSpeechTimeSettings").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AgendaItemSpeechTimeSettings>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsMeeting", "AgendaItemSpeechTimeSettings").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<AgendaItemSpeechTimeSettings> AgendaItemSpeechTimeSettingsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AgendaItemSpeechTimeSettings>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsMeeting", "AgendaItemSpeechTimeSettings");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AgendaItemSpeechTimeSettings>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsMeeting", "AgendaItemSpeechTimeSettings", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 45)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "SeatSpeechTimeSettingsMeeting", "SeatSpeechTimeSettings")]
        public EntityCollection<SeatSpeechTimeSettings> SeatSpeechTimeSettings
        {
            get
            {
                // A collection of per-seat settings, unlike the four single-valued speech-time
                // settings; CopyNewInstance does not carry it over.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SeatSpeechTimeSettings>("CoCoS.DataAccess.SeatSpeechTimeSettingsMeeting", "SeatSpeechTimeSettings");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SeatSpeechTimeSettings>("CoCoS.DataAccess.SeatSpeechTimeSettingsMeeting", "SeatSpeechTimeSettings", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 46)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaTimeSettingMeeting", "VotingAgendaTimeSetting")]
        public VotingAgendaTimeSettings VotingAgendaTimeSettings
        {
            get
            {
                // The association and role strings are singular while the property and type names
                // are plural; the strings must match the model, not the property name.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaTimeSettings>("CoCoS.DataAccess.VotingAgendaTimeSettingMeeting", "VotingAgendaTimeSetting").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaTimeSettings>("CoCoS.DataAccess.VotingAgendaTimeSettingMeeting", "VotingAgendaTimeSetting").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<VotingAgendaTimeSettings> VotingAgendaTimeSettingsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaTimeSettings>("CoCoS.DataAccess.VotingAgendaTimeSettingMeeting", "VotingAgendaTimeSetting");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingAgendaTimeSettings>("CoCoS.DataAccess.VotingAgendaTimeSettingMeeting", "VotingAgendaTimeSetting", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 47)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AuthorityBadgeMeeting", "AuthorityBadge")]
        public EntityCollection<Authority> AuthorityBadge
        {
            get
            {
                // Items are of type Authority, while the association and role use the name
                // AuthorityBadge.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Authority>("CoCoS.DataAccess.AuthorityBadgeMeeting", "AuthorityBadge");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Authority>("CoCoS.DataAccess.AuthorityBadgeMeeting", "AuthorityBadge", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 48)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "ServiceMeeting", "Service")]
        public EntityCollection<ConferenceService> Services
        {
            get
            {
                // Items are ConferenceService entities reached through the ServiceMeeting
                // association and the role "Service".
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ConferenceService>("CoCoS.DataAccess.ServiceMeeting", "Service");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ConferenceService>("CoCoS.DataAccess.ServiceMeeting", "Service", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 49)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingDocument", "Document")]
        public EntityCollection<Document> Documents
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Document>("CoCoS.DataAccess.MeetingDocument", "Document");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Document>("CoCoS.DataAccess.MeetingDocument", "Document", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 50)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "TimeStampMeeting", "TimeStamp")]
        public EntityCollection<TimeStamp> PausedTimeStamps
        {
            get
            {
                // Items are TimeStamp entities on the TimeStampMeeting association;
                // CopyNewInstance leaves them out, so a copy starts with none.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<TimeStamp>("CoCoS.DataAccess.TimeStampMeeting", "TimeStamp");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<TimeStamp>("CoCoS.DataAccess.TimeStampMeeting", "TimeStamp", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 51)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingSeatDetailMeeting", "MeetingSeatDetail")]
        public EntityCollection<MeetingSeatDetail> MeetingSeatDetails
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MeetingSeatDetail>("CoCoS.DataAccess.MeetingSeatDetailMeeting", "MeetingSeatDetail");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MeetingSeatDetail>("CoCoS.DataAccess.MeetingSeatDetailMeeting", "MeetingSeatDetail", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 52)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "DelegateLoginBehaviorMeeting", "DelegateLoginBehavior")]
        public EntityCollection<DelegateLoginBehavior> DelegateLoginBehaviors
        {
            get
            {
                // Login and logout behaviours use two separate associations and collections, so
                // each is loaded and changed on its own.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DelegateLoginBehavior>("CoCoS.DataAccess.DelegateLoginBehaviorMeeting", "DelegateLoginBehavior");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DelegateLoginBehavior>("CoCoS.DataAccess.DelegateLoginBehaviorMeeting", "DelegateLoginBehavior", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 53)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "DelegateLogoutBehaviorMeeting", "DelegateLogoutBehavior")]
        public EntityCollection<DelegateLogoutBehavior> DelegateLogoutBehaviors
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DelegateLogoutBehavior>("CoCoS.DataAccess.DelegateLogoutBehaviorMeeting", "DelegateLogoutBehavior");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DelegateLogoutBehavior>("CoCoS.DataAccess.DelegateLogoutBehaviorMeeting", "DelegateLogoutBehavior", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 54)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MicrophoneRequestMeeting", "MicrophoneRequest")]
        public EntityCollection<MicrophoneRequest> Requests
        {
            get
            {
                // Exposed as Requests, while the type is MicrophoneRequest and the association is
                // MicrophoneRequestMeeting.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MicrophoneRequest>("CoCoS.DataAccess.MicrophoneRequestMeeting", "MicrophoneRequest");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MicrophoneRequest>("CoCoS.DataAccess.MicrophoneRequestMeeting", "MicrophoneRequest", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 55)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MicrophoneSpeakBehaviorMeeting", "MicrophoneSpeakBehavior")]
        public EntityCollection<MicrophoneSpeakBehavior> SpeakBehaviors
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MicrophoneSpeakBehavior>("CoCoS.DataAccess.MicrophoneSpeakBehaviorMeeting", "MicrophoneSpeakBehavior");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MicrophoneSpeakBehavior>("CoCoS.DataAccess.MicrophoneSpeakBehaviorMeeting", "MicrophoneSpeakBehavior", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Order 1 puts this flag ahead of Id (Order 2) and all other members in the data contract.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        public Meeting()
        {
            // The data-contract serializer does not run constructors, so a deserialized meeting
            // takes this value from the serialized member. Copies made by CopyNewInstance start
            // Unchanged through this line.
            CoCoSEditState = ObjectState.Unchanged;
        }

        #region State

        /// <summary>
        /// The flag value of LoginAuthenticationType that lets delegates log in by fingerprint.
        /// </summary>
        private const int FingerprintLoginAuthentication = 2;

        public bool IsEnded
        {
            // The comparison uses the current culture and ignores case, so "ended", "Ended" and
            // "ENDED" all count; a null State gives false.
            get { return string.Equals(State, "ended", StringComparison.CurrentCultureIgnoreCase); }
        }

        public bool IsEditing
        {
            // Uses the same comparison as IsEnded, and since State holds one string, IsEnded and
            // IsEditing are never both true.
            get { return string.Equals(State, "editing", StringComparison.CurrentCultureIgnoreCase); }
        }

        public bool IsFingerprintEnabled
        {
            // A bitwise test on one flag. LoginAuthenticationType 3 gives 3 & 2 = 2, so true; 1
            // gives 0, so false; 6 gives 2, so true.
            get { return (LoginAuthenticationType & FingerprintLoginAuthentication) != 0; }
        }

        #endregion

        #region CopyNewInstance

        /// <summary>
        /// Builds an unsaved copy of this meeting: the scalar values, copies of the loaded
        /// speech-time and conference settings, the meeting users and the agenda with its items.
        /// Id is not copied. Services, rooms, groups, documents outside the agenda and the logs are
        /// left to the caller.
        /// </summary>
        public Meeting CopyNewInstance()
        {
            // The object initializer runs each setter in the order listed, so Title and State are
            // checked again. A source whose Title or State is still null makes this throw, and
            // CoCoSEditState comes from the constructor, not from the source.
            var copy = new Meeting
            {
                Title = Title,
                Description = Description,
                Start = Start,
                End = End,
                State = State,
                IsTemporary = IsTemporary,
                IsTemplateMeeting = IsTemplateMeeting,
                DefaultLanguageId = DefaultLanguageId,
                MeetingTime = MeetingTime,
                WantedMeetingTime = WantedMeetingTime,
                TCastCode = TCastCode,
                IsTCasted = IsTCasted,
                TcastProfileIndex = TcastProfileIndex,
                IsTitleEditable = IsTitleEditable,
                AgendaItemEditOption = AgendaItemEditOption,
                IsPrint = IsPrint,
                VoteMaster = VoteMaster,
                IsVoteMasterUsed = IsVoteMasterUsed,
                ShowSeatNames = ShowSeatNames,
                ShowDelegateNames = ShowDelegateNames,
                ShowGroupNames = ShowGroupNames,
                MeetingAuthenticationMod = MeetingAuthenticationMod,
                MeetingAuthenticationType = MeetingAuthenticationType,
                IsAutostartTemplateMeeting = IsAutostartTemplateMeeting,
                NameplateEnabled = NameplateEnabled,
                FrontBitmap = FrontBitmap,
                BackBitmap = BackBitmap,
                Nameplate_Layout = Nameplate_Layout,
                CoconAuthenticationMode = CoconAuthenticationMode,
                LoginAuthenticationType = LoginAuthenticationType,
                UseInstantAdvancedSpeechTimer = UseInstantAdvancedSpeechTimer,
                IsParticipantMandatory = IsParticipantMandatory
            };

            // Each test keeps a missing settings object missing on the copy. A present one is
            // replaced by its CopyThisInstance result, so the copy owns new settings objects
            // rather than sharing these.
            if (IndividualSpeechTimeSettings != null)
                copy.IndividualSpeechTimeSettings = IndividualSpeechTimeSettings.CopyThisInstance();
            if (MeetingSpeechTimeSettings != null)
                copy.MeetingSpeechTimeSettings = MeetingSpeechTimeSettings.CopyThisInstance();
            if (GroupSpeechTimeSettings != null)
                copy.GroupSpeechTimeSettings = GroupSpeechTimeSettings.CopyThisInstance();
            if (AgendaItemSpeechTimeSettings != null)
                copy.AgendaItemSpeechTimeSettings = AgendaItemSpeechTimeSettings.CopyThisInstance();
            // Assigned as is, not copied, so afterwards this meeting and the copy reference the
            // same ConferenceSettings object; a null here stays null.
            copy.ConferenceSettings = ConferenceSettings;

            // MeetingUser.CopyNewInstance reads the new meeting's individual settings, so those are
            // copied first.
            foreach (var meetingUser in MeetingUsers.ToList())
                copy.MeetingUsers.Add(meetingUser.CopyNewInstance(copy));

            // The agenda is copied after the speech-time settings and meeting users are already on
            // the copy, and Agenda.CopyNewInstance receives the new meeting.
            if (Agenda != null)
                copy.Agenda = Agenda.CopyNewInstance(copy);

            // Besides the parts named above, SeatSpeechTimeSettings, VotingAgendaTimeSettings,
            // AuthorityBadge, the login and logout behaviours, requests, speak behaviours, seat
            // details, paused time stamps and the DefaultLanguage link are not carried over
            // either.
            return copy;
        }

        #endregion

        /// <summary>
        /// State as a MeetingStatus; None when State names none.
        /// </summary>
        public MeetingStatus MeetingState
        {
            get
            {
                MeetingStatus status;
                // ignoreCase is true, so the casing of State does not matter. TryParse fails on
                // null or on text that matches no member name, and None is returned instead of an
                // exception.
                return Enum.TryParse(State, true, out status) ? status : MeetingStatus.None;
            }
            // Writes the member's name; for example MeetingStatus.None stores "None", and reading
            // MeetingState back returns the same named member.
            set { State = value.ToString(); }
        }
    }
}
