/*
 * Maps a group row of the CoCoS.DataAccess entity model onto an Entity Framework EntityObject, so
 * an ObjectContext can track, load and save it and the data-contract serializer can carry it. Each
 * scalar setter reports the change to the change tracker before and after writing its field. The
 * two navigation collections, to users and to meeting groups, have no fields and are fetched from
 * the entity's RelationshipManager on every read. CreateGroup fills the required members, and the
 * constructor starts CoCoSEditState at Unchanged, a flag serialized first and kept apart from the
 * framework's own entity state.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// A delegate group with its colour, active period and voting right and weight.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="Group")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Group : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new Group object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="activeFrom">Initial value of the ActiveFrom property.</param>
        public static Group CreateGroup(int id, string name, System.DateTime activeFrom)
        {
            // Only the three members the model marks non-nullable are set; Color, ActiveUntil,
            // VotingRight and VotingWeight stay null, and both collections stay empty.
            Group group = new Group();
            group.Id = id;
            // A null name throws here rather than later, because the Name setter calls
            // SetValidValue with isNullable false.
            group.Name = name;
            group.ActiveFrom = activeFrom;
            return group;
        }
        #endregion

        #region Events

        /// <summary>
        /// Raised only by RaisePropertyChanged below. None of the setters in this class call that
        /// method; they report through ReportPropertyChanged of the EntityObject base instead.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The handler is read into a local once, so a subscriber removed on another thread
            // between the null test and the call cannot turn the call into a null invocation.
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
                // Id is the entity key, and this is the only setter in the class that compares
                // first. Assigning the current key again reports nothing, while the other setters
                // report every assignment, equal or not.
                if (_Id != value)
                {
                    // ReportPropertyChanging has to run while the field still holds the old value,
                    // and ReportPropertyChanged after the new one is stored. Without this pair the
                    // change tracker would not see the edit and SaveChanges would not write it.
                    this.ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 3)]
        public string Color
        {
            get
            {
                return _Color;
            }
            set
            {
                this.ReportPropertyChanging("Color");
                // Passing true allows null, so a group without a colour is valid.
                _Color = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Color");
            }
        }
        private string _Color;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 4)]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // false as the second argument makes SetValidValue reject null, which matches
                // IsNullable=false on this property.
                _Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 5)]
        public System.DateTime ActiveFrom
        {
            get
            {
                return _ActiveFrom;
            }
            set
            {
                this.ReportPropertyChanging("ActiveFrom");
                _ActiveFrom = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ActiveFrom");
            }
        }
        /// <summary>
        /// A Group made with new Group() instead of CreateGroup keeps DateTime.MinValue here until
        /// the setter runs.
        /// </summary>
        private System.DateTime _ActiveFrom;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 6)]
        public Nullable<System.DateTime> ActiveUntil
        {
            get
            {
                return _ActiveUntil;
            }
            set
            {
                this.ReportPropertyChanging("ActiveUntil");
                // Null is accepted and stored as is; nothing here compares ActiveUntil with
                // ActiveFrom.
                _ActiveUntil = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ActiveUntil");
            }
        }
        private Nullable<System.DateTime> _ActiveUntil;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 7)]
        public Nullable<bool> VotingRight
        {
            get
            {
                return _VotingRight;
            }
            set
            {
                this.ReportPropertyChanging("VotingRight");
                _VotingRight = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("VotingRight");
            }
        }
        private Nullable<bool> _VotingRight;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 8)]
        public Nullable<double> VotingWeight
        {
            get
            {
                return _VotingWeight;
            }
            set
            {
                this.ReportPropertyChanging("VotingWeight");
                // No range is enforced, so zero, negative or null weights are stored as given.
                _VotingWeight = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("VotingWeight");
            }
        }
        private Nullable<double> _VotingWeight;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 9)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "UserGroup", "User")]
        public EntityCollection<User> Users
        {
            get
            {
                // The users on the UserGroup association are asked from the RelationshipManager on
                // each read. As a RelatedEnd, the returned collection can be filled with
                // LoadWithRetry.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<User>("CoCoS.DataAccess.UserGroup", "User");
            }
            set
            {
                // Assigning null is ignored, so the collection held by the relationship manager is
                // kept; a non-null collection is passed to InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<User>("CoCoS.DataAccess.UserGroup", "User", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 10)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "MeetingGroupGroup", "MeetingGroup")]
        public EntityCollection<MeetingGroup> MeetingGroups
        {
            get
            {
                // Uses the MeetingGroupGroup association, not GroupSpeechTimeSettingsMeetingGroup,
                // which links meeting groups to speech-time settings.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MeetingGroup>("CoCoS.DataAccess.MeetingGroupGroup", "MeetingGroup");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MeetingGroup>("CoCoS.DataAccess.MeetingGroupGroup", "MeetingGroup", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Order 1 puts this flag ahead of Id (Order 2) and every other member in the data
        /// contract.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        public Group()
        {
            // The data-contract serializer does not run constructors, so a deserialized Group
            // takes this value from the serialized member. Unchanged applies to objects created in
            // code, including those made by CreateGroup.
            CoCoSEditState = ObjectState.Unchanged;
        }
    }
}
