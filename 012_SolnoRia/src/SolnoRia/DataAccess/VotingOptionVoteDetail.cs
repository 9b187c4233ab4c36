/*
 * Defines a vote-detail entity for Entity Framework's object layer that links one VotingWeight,
 * one VotingOption and one VotingAgendaItemResult through Entity Framework's relationship manager,
 * and carries an Id key plus a CoCoSEditState marker. The entity can travel by data-contract
 * serialization: IsReference=true writes each object once and refers back to it, so cycles in the
 * graph do not recurse. The DataMember orders fix the wire sequence from CoCoSEditState (1)
 * through Id (2) to the three navigation properties (3 to 5).
 */
namespace SolnoRia.DataAccess
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="VotingOptionVoteDetail")]
    public class VotingOptionVoteDetail : global::System.Data.Objects.DataClasses.EntityObject, ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Events
        /// <summary>
        /// Is raised after the value of an entity property has changed.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        /// <param name="propertyName">Property name</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            global::System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                // Raises this class's own PropertyChanged event for the given name; the Id setter
                // below reports through the Entity Framework Report methods instead.
                handler(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        #region Factory Method
        
        /// <summary>
        /// Creates a new VotingOptionVoteDetail object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        public static VotingOptionVoteDetail CreateVotingOptionVoteDetail(global::System.Int32 id)
        {
            // The constructor already sets CoCoSEditState to Unchanged, so the factory only needs
            // to assign the key.
            VotingOptionVoteDetail votingOptionVoteDetail = new VotingOptionVoteDetail();
            // Assigning through the property runs its change guard; from the default Id of 0,
            // CreateVotingOptionVoteDetail(0) skips the notifications, while
            // CreateVotingOptionVoteDetail(7) reports a change from 0 to 7.
            votingOptionVoteDetail.Id = id;
            return votingOptionVoteDetail;
        }
        #endregion
        #region Entity Properties

        /// <summary>
        /// Has no EdmScalarProperty attribute, so Entity Framework does not map it to a column; it
        /// is carried only by data-contract serialization.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Order=1)]
        public ObjectState CoCoSEditState { get; set; }

        public VotingOptionVoteDetail()
        {
            // Every new instance starts as Unchanged until a caller marks it otherwise.
            CoCoSEditState = ObjectState.Unchanged;
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // Equal values return early, so setting Id to 5 when it is already 5 raises no
                // changing or changed notifications.
                if (this._Id != value)
                {
                    // Changing must be reported before the field is written, and Changed after it,
                    // so the change tracker sees both the old value and the new one.
                    this.ReportPropertyChanging("Id");
                    // For a non-nullable Int32, SetValidValue returns the value unchanged; the
                    // call keeps the same pattern used for types that need checking.
                    this._Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key; it defaults to 0 until Id is set.
        /// </summary>
        private global::System.Int32 _Id;
    
        #endregion

        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingWeightVotingOptionVoteDetail", "VotingWeight")]
        public VotingWeight VotingWeight
        {
            get
            {
                // Looks up the reference end by the relationship name and the role name; Value is
                // null when no VotingWeight is related or the reference has not been loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<VotingWeight>("CoCoS.DataAccess.VotingWeightVotingOptionVoteDetail", "VotingWeight").Value;
            }
            // Writing Value through the same reference records the new relationship, and assigning
            // null removes the current one.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<VotingWeight>("CoCoS.DataAccess.VotingWeightVotingOptionVoteDetail", "VotingWeight").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<VotingWeight> VotingWeightReference
        {
            get
            {
                // Returns the EntityReference itself, which gives callers access to Load and the
                // key of the related VotingWeight without the related entity being present.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<VotingWeight>("CoCoS.DataAccess.VotingWeightVotingOptionVoteDetail", "VotingWeight");
            }
            set
            {
                // A null assignment is ignored, so the existing reference stays in place;
                // InitializeRelatedReference attaches a reference that arrives as a whole object,
                // such as one produced by deserialization.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<VotingWeight>("CoCoS.DataAccess.VotingWeightVotingOptionVoteDetail", "VotingWeight", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingOptionVotingOptionVoteDetail", "VotingOption")]
        public VotingOption VotingOption
        {
            get
            {
                // Same lookup as VotingWeight but over the VotingOption relationship; the result
                // is null when nothing is related or loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<VotingOption>("CoCoS.DataAccess.VotingOptionVotingOptionVoteDetail", "VotingOption").Value;
            }
            // Replaces or clears the related VotingOption through the relationship manager, not
            // through a stored field.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<VotingOption>("CoCoS.DataAccess.VotingOptionVotingOptionVoteDetail", "VotingOption").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<VotingOption> VotingOptionReference
        {
            get
            {
                // Exposes the reference end for VotingOption so callers can load it or read its
                // key separately.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<VotingOption>("CoCoS.DataAccess.VotingOptionVotingOptionVoteDetail", "VotingOption");
            }
            set
            {
                // Null is skipped so that a missing value leaves the current VotingOption
                // reference untouched.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<VotingOption>("CoCoS.DataAccess.VotingOptionVotingOptionVoteDetail", "VotingOption", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaItemResultVotingOptionVoteDetail", "VotingAgendaItemResult")]
        public VotingAgendaItemResult VotingAgendaItemResult
        {
            get
            {
                // Reads the related VotingAgendaItemResult from its own relationship; null when
                // unrelated or not loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultVotingOptionVoteDetail", "VotingAgendaItemResult").Value;
            }
            // Assigning here changes only the VotingAgendaItemResult link; the other two
            // relationships are unaffected.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultVotingOptionVoteDetail", "VotingAgendaItemResult").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<VotingAgendaItemResult> VotingAgendaItemResultReference
        {
            get
            {
                // Returns the reference object for VotingAgendaItemResult, the same instance used
                // by the navigation property above.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultVotingOptionVoteDetail", "VotingAgendaItemResult");
            }
            set
            {
                // As with the other reference setters, null input does nothing, and only a
                // non-null reference is attached.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemResultVotingOptionVoteDetail", "VotingAgendaItemResult", value);
                }
            }
        }

        #endregion
    }
}
