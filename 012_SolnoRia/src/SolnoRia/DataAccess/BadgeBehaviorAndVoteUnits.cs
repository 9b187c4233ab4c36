/*
 * Defines five Entity Framework entity classes whose attributes map them to types in the
 * CoCoS.DataAccess model: a user badge action record, a voting participant, and three kinds of
 * unit that derive from Unit. UserBadgeBehavior and VoteParticipant derive from EntityObject and
 * carry their own key and scalar properties. Every scalar setter runs the same sequence: partial
 * OnXChanging hook, ReportPropertyChanging, StructuralObject.SetValidValue, ReportPropertyChanged,
 * partial OnXChanged hook, so the object context sees each change. Both also keep a CoCoSEditState
 * that starts as Unchanged and reach a related User or MeetingUser through the
 * RelationshipManager. Each class has a static Create method that fills only the non-nullable
 * properties.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace SolnoRia.DataAccess
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="UserBadgeBehavior")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class UserBadgeBehavior : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new UserBadgeBehavior object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="action">Initial value of the Action property.</param>
        /// <param name="timeStamp">Initial value of the TimeStamp property.</param>
        public static UserBadgeBehavior CreateUserBadgeBehavior(global::System.Int32 id, global::System.String action, global::System.DateTime timeStamp)
        {
            // The parameterless constructor runs first, so the returned object already has
            // CoCoSEditState set to Unchanged; nothing here marks it as new, and callers who need
            // another state must set it themselves.
            UserBadgeBehavior userBadgeBehavior = new UserBadgeBehavior();
            // Each assignment goes through the public setter, so the change hooks and
            // ReportPropertyChanging/ReportPropertyChanged fire during construction as well, not
            // just for later edits.
            userBadgeBehavior.Id = id;
            userBadgeBehavior.Action = action;
            // UserId and MeetingId are not parameters and remain null. For example,
            // CreateUserBadgeBehavior(7, "x", someTime) yields Id 7, Action "x", TimeStamp
            // someTime, UserId null and MeetingId null.
            userBadgeBehavior.TimeStamp = timeStamp;
            return userBadgeBehavior;
        }

        #endregion
        #region field Change Tracking

        /// <summary>
        /// Entity state
        /// </summary>
        [DataMember(Order=1)]
        public ObjectState CoCoSEditState { get; set; }

        /// <summary>
        /// Both Create and data-contract deserialization can produce instances; only the Create
        /// path is guaranteed to run this constructor, because DataContractSerializer does not call
        /// constructors.
        /// </summary>
        public UserBadgeBehavior()
        {
            // The initial value is Unchanged. Code that tracks edits through ICoCoSEntityState
            // must change it explicitly when the entity is added, modified or deleted.
            CoCoSEditState = ObjectState.Unchanged;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute(Order=2)]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Only the key setter has this equality guard. Assigning the current Id again does
                // nothing, so it does not report a change to the context for the key property.
                if (_Id != value)
                {
                    // The partial hook runs before ReportPropertyChanging. An implementation that
                    // throws here stops the assignment before the context is notified and before
                    // the field changes.
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    // For a non-nullable Int32, SetValidValue returns the value unchanged; the
                    // call is kept so that all properties follow the same path.
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key. It defaults to 0 until a setter or the factory assigns
        /// a value.
        /// </summary>
        private global::System.Int32 _Id;
        /// <summary>
        /// Partial methods with no body in any other part of the class do nothing, so these hooks
        /// cost nothing unless a companion partial file implements them.
        /// </summary>
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=3)]
        public Nullable<global::System.Int32> UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                // Unlike Id, this setter has no equality check, so assigning the same value again
                // still raises changing/changed notifications and calls both hooks.
                OnUserIdChanging(value);
                ReportPropertyChanging("UserId");
                // null is a valid value here (IsNullable=true) and is stored as is, meaning no
                // user is recorded by this scalar.
                _UserId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserId");
                OnUserIdChanged();
            }
        }
        /// <summary>
        /// Holds the foreign-key value by itself; the User navigation property is resolved
        /// separately through the RelationshipManager and is not read from this field in this code.
        /// </summary>
        private Nullable<global::System.Int32> _UserId;
        partial void OnUserIdChanging(Nullable<global::System.Int32> value);
        partial void OnUserIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=4)]
        public global::System.String Action
        {
            get
            {
                return _Action;
            }
            set
            {
                OnActionChanging(value);
                ReportPropertyChanging("Action");
                // The false argument marks the string as non-nullable, so assigning null throws
                // from SetValidValue after ReportPropertyChanging has already run. This also
                // applies to CreateUserBadgeBehavior when it is passed a null action.
                _Action = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Action");
                OnActionChanged();
            }
        }
        private global::System.String _Action;
        partial void OnActionChanging(global::System.String value);
        partial void OnActionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=5)]
        public global::System.DateTime TimeStamp
        {
            get
            {
                return _TimeStamp;
            }
            set
            {
                OnTimeStampChanging(value);
                ReportPropertyChanging("TimeStamp");
                // DateTime is stored as given, with no conversion between local and UTC time, and
                // its Kind is whatever the caller supplied.
                _TimeStamp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TimeStamp");
                OnTimeStampChanged();
            }
        }
        private global::System.DateTime _TimeStamp;
        partial void OnTimeStampChanging(global::System.DateTime value);
        partial void OnTimeStampChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=6)]
        public Nullable<global::System.Int32> MeetingId
        {
            get
            {
                return _MeetingId;
            }
            set
            {
                // Same unguarded pattern as UserId: null is allowed and repeated assignments
                // report a change each time.
                OnMeetingIdChanging(value);
                ReportPropertyChanging("MeetingId");
                _MeetingId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MeetingId");
                OnMeetingIdChanged();
            }
        }
        private Nullable<global::System.Int32> _MeetingId;
        partial void OnMeetingIdChanging(Nullable<global::System.Int32> value);
        partial void OnMeetingIdChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order=7)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "UserUserBadgeBehavior", "User")]
        public User User
        {
            get
            {
                // Looks up the reference by the fully qualified relationship name and role name.
                // These strings must match the EDM model exactly, or the lookup fails at run time.
                // Value is null when no related User is loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CoCoS.DataAccess.UserUserBadgeBehavior", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CoCoS.DataAccess.UserUserBadgeBehavior", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<User> UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CoCoS.DataAccess.UserUserBadgeBehavior", "User");
            }
            set
            {
                // Assigning null is silently ignored. A non-null reference is passed to
                // InitializeRelatedReference, which is the path used when a serializer restores
                // UserReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("CoCoS.DataAccess.UserUserBadgeBehavior", "User", value);
                }
            }
        }

        #endregion

        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// Handlers on this event receive notifications only through RaisePropertyChanged below.
        /// The setters above report changes through ReportPropertyChanged instead.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName"></param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // With no subscribers the delegate is null, and the check prevents a
            // NullReferenceException.
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="VideoInBoxUnit")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class VideoInBoxUnit : Unit, INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new VideoInBoxUnit object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="roomId">Initial value of the RoomId property.</param>
        /// <param name="unitFamilyInfo">Initial value of the UnitFamilyInfo property.</param>
        /// <param name="unitTypeInfo">Initial value of the UnitTypeInfo property.</param>
        /// <param name="serialNumber">Initial value of the SerialNumber property.</param>
        /// <param name="wirelessCapability">Initial value of the WirelessCapability property.</param>
        /// <param name="systemUnitType">Initial value of the SystemUnitType property.</param>
        /// <param name="systemUnitId">Initial value of the SystemUnitId property.</param>
        /// <param name="initializationOrder">Initial value of the InitializationOrder property.</param>
        public static VideoInBoxUnit CreateVideoInBoxUnit(global::System.Guid id, global::System.Int32 roomId, global::System.String unitFamilyInfo, global::System.String unitTypeInfo, global::System.String serialNumber, global::System.Boolean wirelessCapability, global::System.String systemUnitType, global::System.Int32 systemUnitId, global::System.Int32 initializationOrder)
        {
            // Unlike the EntityObject classes above, this type gets Id, RoomId and the other
            // properties from Unit. Their setters and any edit-state handling are defined there,
            // not in this class.
            VideoInBoxUnit videoInBoxUnit = new VideoInBoxUnit();
            // The key here is a Guid, whereas UserBadgeBehavior and VoteParticipant use Int32
            // keys, so callers must supply a generated Guid.
            videoInBoxUnit.Id = id;
            videoInBoxUnit.RoomId = roomId;
            videoInBoxUnit.UnitFamilyInfo = unitFamilyInfo;
            videoInBoxUnit.UnitTypeInfo = unitTypeInfo;
            videoInBoxUnit.SerialNumber = serialNumber;
            videoInBoxUnit.WirelessCapability = wirelessCapability;
            videoInBoxUnit.SystemUnitType = systemUnitType;
            videoInBoxUnit.SystemUnitId = systemUnitId;
            videoInBoxUnit.InitializationOrder = initializationOrder;
            // The nine arguments cover only the Unit properties the factory must set. Any nullable
            // Unit properties keep their defaults.
            return videoInBoxUnit;
        }

        #endregion

        #region INotifyPropertyChanged Members
    
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName"></param>
        protected void RaisePropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="VideoOutBoxUnit")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class VideoOutBoxUnit : Unit, INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new VideoOutBoxUnit object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="roomId">Initial value of the RoomId property.</param>
        /// <param name="unitFamilyInfo">Initial value of the UnitFamilyInfo property.</param>
        /// <param name="unitTypeInfo">Initial value of the UnitTypeInfo property.</param>
        /// <param name="serialNumber">Initial value of the SerialNumber property.</param>
        /// <param name="wirelessCapability">Initial value of the WirelessCapability property.</param>
        /// <param name="systemUnitType">Initial value of the SystemUnitType property.</param>
        /// <param name="systemUnitId">Initial value of the SystemUnitId property.</param>
        /// <param name="initializationOrder">Initial value of the InitializationOrder property.</param>
        public static VideoOutBoxUnit CreateVideoOutBoxUnit(global::System.Guid id, global::System.Int32 roomId, global::System.String unitFamilyInfo, global::System.String unitTypeInfo, global::System.String serialNumber, global::System.Boolean wirelessCapability, global::System.String systemUnitType, global::System.Int32 systemUnitId, global::System.Int32 initializationOrder)
        {
            // Built the same way as CreateVideoInBoxUnit. Only the resulting CLR type differs, and
            // the EdmEntityType attribute maps it to the separate VideoOutBoxUnit model type.
            VideoOutBoxUnit videoOutBoxUnit = new VideoOutBoxUnit();
            videoOutBoxUnit.Id = id;
            videoOutBoxUnit.RoomId = roomId;
            videoOutBoxUnit.UnitFamilyInfo = unitFamilyInfo;
            videoOutBoxUnit.UnitTypeInfo = unitTypeInfo;
            videoOutBoxUnit.SerialNumber = serialNumber;
            videoOutBoxUnit.WirelessCapability = wirelessCapability;
            videoOutBoxUnit.SystemUnitType = systemUnitType;
            videoOutBoxUnit.SystemUnitId = systemUnitId;
            videoOutBoxUnit.InitializationOrder = initializationOrder;
            return videoOutBoxUnit;
        }

        #endregion

        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// Same pattern as in VideoInBoxUnit: handlers are invoked only through this class's
        /// RaisePropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName"></param>
        protected void RaisePropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="VoteParticipant")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class VoteParticipant : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new VoteParticipant object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="votingAgendaItemId">Initial value of the VotingAgendaItemId property.</param>
        /// <param name="isPresent">Initial value of the IsPresent property.</param>
        /// <param name="isQuorumPresent">Initial value of the IsQuorumPresent property.</param>
        public static VoteParticipant CreateVoteParticipant(global::System.Int32 id, global::System.Int32 votingAgendaItemId, global::System.Boolean isPresent, global::System.Boolean isQuorumPresent)
        {
            // The constructor sets CoCoSEditState to Unchanged before the four required values are
            // assigned through their setters.
            VoteParticipant voteParticipant = new VoteParticipant();
            voteParticipant.Id = id;
            voteParticipant.VotingAgendaItemId = votingAgendaItemId;
            voteParticipant.IsPresent = isPresent;
            // SeatNumber and MeetingUserId stay null. For example, CreateVoteParticipant(5, 12,
            // true, false) gives Id 5, VotingAgendaItemId 12, IsPresent true, IsQuorumPresent
            // false and both nullable properties null.
            voteParticipant.IsQuorumPresent = isQuorumPresent;
            return voteParticipant;
        }

        #endregion
        #region field Change Tracking

        /// <summary>
        /// Entity state
        /// </summary>
        [DataMember(Order=1)]
        public ObjectState CoCoSEditState { get; set; }

        public VoteParticipant()
        {
            // Starts every VoteParticipant in the Unchanged edit state, for the same reason as in
            // UserBadgeBehavior.
            CoCoSEditState = ObjectState.Unchanged;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute(Order=2)]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Equality guard on the key: setting the same Id twice raises no notification. Any
                // other value goes through the full changing/changed sequence.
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
        private global::System.Int32 _Id;
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=3)]
        public global::System.Int32 VotingAgendaItemId
        {
            get
            {
                return _VotingAgendaItemId;
            }
            set
            {
                // Non-nullable Int32 with no equality guard, so every assignment is reported,
                // including one that repeats the current value.
                OnVotingAgendaItemIdChanging(value);
                ReportPropertyChanging("VotingAgendaItemId");
                _VotingAgendaItemId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VotingAgendaItemId");
                OnVotingAgendaItemIdChanged();
            }
        }
        private global::System.Int32 _VotingAgendaItemId;
        partial void OnVotingAgendaItemIdChanging(global::System.Int32 value);
        partial void OnVotingAgendaItemIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=4)]
        public Nullable<global::System.Int32> SeatNumber
        {
            get
            {
                return _SeatNumber;
            }
            set
            {
                // A null SeatNumber is allowed (IsNullable=true) and is stored as is.
                OnSeatNumberChanging(value);
                ReportPropertyChanging("SeatNumber");
                _SeatNumber = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SeatNumber");
                OnSeatNumberChanged();
            }
        }
        private Nullable<global::System.Int32> _SeatNumber;
        partial void OnSeatNumberChanging(Nullable<global::System.Int32> value);
        partial void OnSeatNumberChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=5)]
        public global::System.Boolean IsPresent
        {
            get
            {
                return _IsPresent;
            }
            set
            {
                // IsPresent and IsQuorumPresent are independent flags. Nothing in this setter
                // keeps one consistent with the other.
                OnIsPresentChanging(value);
                ReportPropertyChanging("IsPresent");
                _IsPresent = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsPresent");
                OnIsPresentChanged();
            }
        }
        private global::System.Boolean _IsPresent;
        partial void OnIsPresentChanging(global::System.Boolean value);
        partial void OnIsPresentChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=6)]
        public global::System.Boolean IsQuorumPresent
        {
            get
            {
                return _IsQuorumPresent;
            }
            set
            {
                // Each assignment, even false over false, raises changing and changed
                // notifications.
                OnIsQuorumPresentChanging(value);
                ReportPropertyChanging("IsQuorumPresent");
                _IsQuorumPresent = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsQuorumPresent");
                OnIsQuorumPresentChanged();
            }
        }
        private global::System.Boolean _IsQuorumPresent;
        partial void OnIsQuorumPresentChanging(global::System.Boolean value);
        partial void OnIsQuorumPresentChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=7)]
        public Nullable<global::System.Int32> MeetingUserId
        {
            get
            {
                return _MeetingUserId;
            }
            set
            {
                OnMeetingUserIdChanging(value);
                ReportPropertyChanging("MeetingUserId");
                // Stores the scalar foreign-key value. The MeetingUser navigation below is looked
                // up separately through the MeetingUserVoteParticipant relationship.
                _MeetingUserId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MeetingUserId");
                OnMeetingUserIdChanged();
            }
        }
        private Nullable<global::System.Int32> _MeetingUserId;
        partial void OnMeetingUserIdChanging(Nullable<global::System.Int32> value);
        partial void OnMeetingUserIdChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order=8)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingUserVoteParticipant", "MeetingUser")]
        public MeetingUser MeetingUser
        {
            get
            {
                // Returns the related MeetingUser found by relationship and role name, or null
                // when none is loaded or attached. The strings must match the model.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MeetingUser>("CoCoS.DataAccess.MeetingUserVoteParticipant", "MeetingUser").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MeetingUser>("CoCoS.DataAccess.MeetingUserVoteParticipant", "MeetingUser").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<MeetingUser> MeetingUserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MeetingUser>("CoCoS.DataAccess.MeetingUserVoteParticipant", "MeetingUser");
            }
            set
            {
                // A null reference is ignored rather than clearing the relationship. Only a
                // non-null EntityReference is passed on to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<MeetingUser>("CoCoS.DataAccess.MeetingUserVoteParticipant", "MeetingUser", value);
                }
            }
        }

        #endregion

        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// Raised only by RaisePropertyChanged in this class, not by the property setters above.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName"></param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Skipping the call when nothing is subscribed avoids invoking a null delegate.
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="VoteUnit")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class VoteUnit : Unit, INotifyPropertyChanged
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new VoteUnit object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="roomId">Initial value of the RoomId property.</param>
        /// <param name="unitFamilyInfo">Initial value of the UnitFamilyInfo property.</param>
        /// <param name="unitTypeInfo">Initial value of the UnitTypeInfo property.</param>
        /// <param name="serialNumber">Initial value of the SerialNumber property.</param>
        /// <param name="wirelessCapability">Initial value of the WirelessCapability property.</param>
        /// <param name="systemUnitType">Initial value of the SystemUnitType property.</param>
        /// <param name="systemUnitId">Initial value of the SystemUnitId property.</param>
        /// <param name="initializationOrder">Initial value of the InitializationOrder property.</param>
        public static VoteUnit CreateVoteUnit(global::System.Guid id, global::System.Int32 roomId, global::System.String unitFamilyInfo, global::System.String unitTypeInfo, global::System.String serialNumber, global::System.Boolean wirelessCapability, global::System.String systemUnitType, global::System.Int32 systemUnitId, global::System.Int32 initializationOrder)
        {
            // Same construction as the video unit factories: a Guid key and the Unit properties
            // assigned through their inherited setters, mapped to the VoteUnit model type.
            VoteUnit voteUnit = new VoteUnit();
            voteUnit.Id = id;
            voteUnit.RoomId = roomId;
            voteUnit.UnitFamilyInfo = unitFamilyInfo;
            voteUnit.UnitTypeInfo = unitTypeInfo;
            voteUnit.SerialNumber = serialNumber;
            voteUnit.WirelessCapability = wirelessCapability;
            voteUnit.SystemUnitType = systemUnitType;
            voteUnit.SystemUnitId = systemUnitId;
            voteUnit.InitializationOrder = initializationOrder;
            return voteUnit;
        }

        #endregion

        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// Handlers here are notified only when this class's RaisePropertyChanged is called.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName"></param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // The null check lets the method be called safely when no handler is attached.
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }

    #endregion
    
}
