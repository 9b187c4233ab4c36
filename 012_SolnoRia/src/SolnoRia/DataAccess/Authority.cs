/*
 * Stores, as an Entity Framework entity, a record linked to two users and an optional meeting,
 * with a type code, an expiry flag, an optional badge number and optional start and end times.
 * Scalar values live in private fields, and every setter reports the change to the base class's
 * tracking. The three links are read and written through its RelationshipManager under fixed
 * relationship and role names. The PropertyChanged event forwards to the base class event, so
 * setter reports reach interface subscribers. A new object starts with its edit state Unchanged,
 * and that state is serialized but not stored.
 */
using System;

namespace SolnoRia.DataAccess {
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="Authority")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class Authority : global::System.Data.Objects.DataClasses.EntityObject, ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Create a new Authority object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="type">Initial value of the Type property.</param>
        /// <param name="isExpired">Initial value of the IsExpired property.</param>
        public static Authority CreateAuthority(int id, int type, bool isExpired) {
            // All initializer assignments are reported except an Id of 0, which equals the field
            // default; StartTime, EndTime, BadgeNumber, IsTimePeriod and MeetingId stay null.
            return new Authority() {
                Id = id, Type = type, IsExpired = isExpired
            };
        }

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public ObjectState CoCoSEditState {
            // Not an EdmScalarProperty, so it is not stored in the model's columns, but it is
            // serialized first by DataMember Order=1.
            get;
            set;
        }

        public Authority()
        {
            // New objects start as Unchanged; data-contract deserialization skips constructors, so
            // a received object keeps the state that was sent.
            CoCoSEditState = ObjectState.Unchanged;
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public int Id {
            get {
                return _Id;
            }
            set {
                // Reassigning the current key does nothing, and only a differing id is reported.
                // The other setters report every assignment.
                if (_Id != value) {
                    this.ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public Nullable<global::System.DateTime> StartTime {
            // StartTime and EndTime are both nullable and set independently; nothing here checks
            // that EndTime follows StartTime or that IsTimePeriod agrees with them.
            get {
                return _StartTime;
            }
            set {
                this.ReportPropertyChanging("StartTime");
                _StartTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("StartTime");
            }
        }
        private Nullable<global::System.DateTime> _StartTime;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public Nullable<global::System.DateTime> EndTime {
            get {
                return _EndTime;
            }
            set {
                this.ReportPropertyChanging("EndTime");
                _EndTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("EndTime");
            }
        }
        private Nullable<global::System.DateTime> _EndTime;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string BadgeNumber {
            get {
                return _BadgeNumber;
            }
            set {
                this.ReportPropertyChanging("BadgeNumber");
                // The true argument marks the string as nullable, so null is accepted; with false
                // the base class would reject null.
                _BadgeNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("BadgeNumber");
            }
        }
        private string _BadgeNumber;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public Nullable<bool> IsTimePeriod {
            get {
                return _IsTimePeriod;
            }
            set {
                this.ReportPropertyChanging("IsTimePeriod");
                _IsTimePeriod = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsTimePeriod");
            }
        }
        private Nullable<bool> _IsTimePeriod;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public Nullable<int> MeetingId {
            get {
                return _MeetingId;
            }
            set {
                this.ReportPropertyChanging("MeetingId");
                _MeetingId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MeetingId");
            }
        }
        private Nullable<int> _MeetingId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public int Type {
            // A plain int stored as given, with no range check in this class.
            get {
                return _Type;
            }
            set {
                this.ReportPropertyChanging("Type");
                _Type = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Type");
            }
        }
        private int _Type;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public bool IsExpired {
            get {
                return _IsExpired;
            }
            set {
                this.ReportPropertyChanging("IsExpired");
                _IsExpired = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsExpired");
            }
        }
        private bool _IsExpired;
        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AuthorityBadgeMeeting", "Meeting")]
        public Meeting Meeting {
            get {
                // Value is null when no meeting is related or the reference has not been loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.AuthorityBadgeMeeting", "Meeting").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.AuthorityBadgeMeeting", "Meeting").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Meeting> MeetingReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Meeting>("CoCoS.DataAccess.AuthorityBadgeMeeting", "Meeting");
            }
            set {
                // A null assignment is ignored. A non-null reference is joined to this entity
                // through InitializeRelatedReference, as happens after deserialization.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Meeting>("CoCoS.DataAccess.AuthorityBadgeMeeting", "Meeting", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "UserAuthority", "User")]
        public User UserFrom {
            get {
                // UserFrom uses relationship UserAuthority and UserTo uses AuthorityUser, both
                // with role User. The property names do not match the relationship names, so check
                // the strings when editing either one.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CoCoS.DataAccess.UserAuthority", "User").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CoCoS.DataAccess.UserAuthority", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<User> UserFromReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CoCoS.DataAccess.UserAuthority", "User");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("CoCoS.DataAccess.UserAuthority", "User", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AuthorityUser", "User")]
        public User UserTo {
            get {
                // Uses a separate relationship from UserFrom, so the two user links are set and
                // loaded independently.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CoCoS.DataAccess.AuthorityUser", "User").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CoCoS.DataAccess.AuthorityUser", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<User> UserToReference {
            // Returns the EntityReference itself, for loading or attaching;
            // BrowsableAttribute(false) keeps it out of property grids.
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("CoCoS.DataAccess.AuthorityUser", "User");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("CoCoS.DataAccess.AuthorityUser", "User", value);
                }
            }
        }
        #endregion

        #region INotifyPropertyChanged
        /// <summary>
        /// Forwards add and remove to the base class event, so handlers attached through
        /// INotifyPropertyChanged get the reports each setter sends.
        /// </summary>
        public new event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add { base.PropertyChanged += value; }
            remove { base.PropertyChanged -= value; }
        }
        /// <summary>
        /// Raises a notification for any property name without touching change tracking.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Raised through the base class, so raising the event with no subscribers does nothing.
            this.OnPropertyChanged(propertyName);
        }

        #endregion

    }
}
