/*
 * Maps one voting result of an agenda item onto an Entity Framework entity. Three scalar columns
 * are held in private fields. The agenda item, three VotingWeight records, the result option, the
 * per-option vote details and an AuthorityAssigned record are read and written through the
 * relationship manager, chosen by association name. Copy turns the loaded graph into detached Ex
 * objects, and ToNewObject clones it into a fresh entity without its key. The three Get methods
 * pick either count or weight from one weight reference, so the referenced entities must be
 * attached before any of these methods is called.
 */
namespace SolnoRia.DataAccess
{
	using System;
	using System.Data.Objects.DataClasses;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using System.ComponentModel;
	using ServerShared;
	using System.Collections.Generic;

	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[Serializable()]
	[DataContract(IsReference = true)]
	[EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="VotingAgendaItemResult")]
	public class VotingAgendaItemResult : EntityObject, ICoCoSEntityState , INotifyPropertyChanged
	{
        #region Event

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Reading the delegate into a local once means a handler removed between the null
            // check and the call cannot cause a null dereference. The setters below report through
            // ReportPropertyChanged, so this event fires only where RaisePropertyChanged is
            // called.
            var local = PropertyChanged;
            if (local != null)
            {
                local(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        #region Factory Method
	
		/// <summary>
		/// Create a new VotingAgendaItemResult object.
		/// </summary>
		/// <param name="id">Initial value of the Id property.</param>
		public static VotingAgendaItemResult CreateVotingAgendaItemResult(int id)
		{
			// Going through the public constructor means the object starts with CoCoSEditState set
			// to Unchanged; only the key is set here, and every other column keeps its field
			// default.
			VotingAgendaItemResult votingAgendaItemResult = new VotingAgendaItemResult();
			votingAgendaItemResult.Id = id;
			return votingAgendaItemResult;
		}

		#endregion

        #region Not Generated
        /// <summary>
        /// Edit-state marker kept beside the mapped columns; it carries no EdmScalarProperty
        /// attribute, so it is not a mapped column, but DataMember Order 1 puts it first in the
        /// data-contract stream, ahead of Id.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState
        {
            get;
            set;
        }

        public VotingAgendaItemResult()
        {
            // Every new instance, whether from the factory, from ToNewObject or from plain
            // construction, starts as Unchanged until a caller sets another state.
            CoCoSEditState = ObjectState.Unchanged;
        }

        #endregion Not Generated
	    #region Primitive Properties

		private global::System.Int32 _Id;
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
				// Change reporting and the write happen only when the key actually differs, so
				// assigning an equal Id raises no change events.
				if (_Id != value)
				{
					ReportPropertyChanging("Id");
					_Id = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("Id");
				}
			}
		}
		private global::System.String _Message;
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute(Order=3)]
		public global::System.String Message
		{
			get
			{
				return _Message;
			}
			set
			{
				// Unlike Id, this setter reports a change on every assignment, even when the value
				// is equal; the true argument to SetValidValue lets null be stored.
				ReportPropertyChanging("Message");
				_Message = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Message");
			}
		}
        /// <summary>
        /// Starts as false rather than null, so a new result reads as not hung until it is set;
        /// null is still a legal stored value.
        /// </summary>
        private global::System.Nullable<global::System.Boolean> _IsHungVoting = false;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 4)]
        public global::System.Nullable<global::System.Boolean> IsHungVoting
        {
            get
            {
                return _IsHungVoting;
            }
            set
            {
                ReportPropertyChanging("IsHungVoting");
                _IsHungVoting = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsHungVoting");
            }
        }

        #endregion
		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnore()]
		[DataMemberAttribute(Order=5)]
		[EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaItemVotingAgendaItemResult", "VotingAgendaItem")]
		public VotingAgendaItem VotingAgendaItem
		{
			get
			{
				// Reads the single VotingAgendaItem end of the named association; Value is null
				// when no related entity is attached.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItem>("CoCoS.DataAccess.VotingAgendaItemVotingAgendaItemResult", "VotingAgendaItem").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItem>("CoCoS.DataAccess.VotingAgendaItemVotingAgendaItemResult", "VotingAgendaItem").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		public EntityReference<VotingAgendaItem> VotingAgendaItemReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItem>("CoCoS.DataAccess.VotingAgendaItemVotingAgendaItemResult", "VotingAgendaItem");
			}
			set
			{
				// A null assignment is skipped, which leaves the existing reference object in
				// place.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingAgendaItem>("CoCoS.DataAccess.VotingAgendaItemVotingAgendaItemResult", "VotingAgendaItem", value);
				}
			}
		}
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnore()]
		[DataMemberAttribute(Order=6)]
		[EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaItemResultVotingWeight", "VotingWeight")]
		public VotingWeight Total
		{
			get
			{
				// Total, Voted and NotVoted all point at VotingWeight, but each goes through its
				// own association, and the names differ only by the suffix: none, 1 or 2. The
				// association name alone decides which weight a property reads, so each name must
				// stay paired with its property.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingWeight>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight", "VotingWeight").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingWeight>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight", "VotingWeight").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		public EntityReference<VotingWeight> TotalReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingWeight>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight", "VotingWeight");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingWeight>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight", "VotingWeight", value);
				}
			}
		}

		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnore()]
		[DataMemberAttribute(Order=7)]
		[EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaItemResultVotingWeight1", "VotingWeight")]
		public VotingWeight Voted
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingWeight>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight1", "VotingWeight").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingWeight>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight1", "VotingWeight").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		public EntityReference<VotingWeight> VotedReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingWeight>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight1", "VotingWeight");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingWeight>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight1", "VotingWeight", value);
				}
			}
		}
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnore()]
		[DataMemberAttribute(Order=8)]
		[EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaItemResultVotingWeight2", "VotingWeight")]
		public VotingWeight NotVoted
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingWeight>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight2", "VotingWeight").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingWeight>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight2", "VotingWeight").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		public EntityReference<VotingWeight> NotVotedReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingWeight>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight2", "VotingWeight");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingWeight>("CoCoS.DataAccess.VotingAgendaItemResultVotingWeight2", "VotingWeight", value);
				}
			}
		}
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnore()]
		[DataMemberAttribute(Order=9)]
		[EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingOptionVotingAgendaItemResult", "VotingOption")]
		public VotingOption VotingResultOption
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingOption>("CoCoS.DataAccess.VotingOptionVotingAgendaItemResult", "VotingOption").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingOption>("CoCoS.DataAccess.VotingOptionVotingAgendaItemResult", "VotingOption").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		public EntityReference<VotingOption> VotingResultOptionReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingOption>("CoCoS.DataAccess.VotingOptionVotingAgendaItemResult", "VotingOption");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingOption>("CoCoS.DataAccess.VotingOptionVotingAgendaItemResult", "VotingOption", value);
				}
			}
		}
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnore()]
		[DataMemberAttribute(Order=10)]
		[EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaItemResultVotingOptionVoteDetail", "VotingOptionVoteDetail")]
		public EntityCollection<VotingOptionVoteDetail> VotingOptionVoteDetails
		{
			get
			{
				// Returns the collection of detail rows for this result; the setter below acts
				// only on a non-null collection.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VotingOptionVoteDetail>("CoCoS.DataAccess.VotingAgendaItemResultVotingOptionVoteDetail", "VotingOptionVoteDetail");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VotingOptionVoteDetail>("CoCoS.DataAccess.VotingAgendaItemResultVotingOptionVoteDetail", "VotingOptionVoteDetail", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnore()]
		[DataMemberAttribute(Order=11)]
		[EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaItemResultAuthorityAssigned", "AuthorityAssigned")]
		public AuthorityAssigned AuthorityAssigned
		{
			get
			{
				// Single reference read by association name, like the weights; Copy and
				// ToNewObject both read its members without a null check.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AuthorityAssigned>("CoCoS.DataAccess.VotingAgendaItemResultAuthorityAssigned", "AuthorityAssigned").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AuthorityAssigned>("CoCoS.DataAccess.VotingAgendaItemResultAuthorityAssigned", "AuthorityAssigned").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		public EntityReference<AuthorityAssigned> AuthorityAssignedReference
		{
			get
			{
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AuthorityAssigned>("CoCoS.DataAccess.VotingAgendaItemResultAuthorityAssigned", "AuthorityAssigned");
			}
			set
			{
				if ((value != null))
				{
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AuthorityAssigned>("CoCoS.DataAccess.VotingAgendaItemResultAuthorityAssigned", "AuthorityAssigned", value);
				}
			}
		}

		#endregion
        #region Not Generated

        #region Copy

        public VotingOptionEx VotingOptionCopy(VotingOption votingOption)
        {
            // A null option yields null; Copy relies on this for details and for a result option
            // that have no option attached.
            if (votingOption == null) return null;

            // Copies the six scalar fields into a new VotingOptionEx; no relationships of the
            // option are carried over.
            return new VotingOptionEx
                       {
                           Id = votingOption.Id,
                           Index = votingOption.Index,
                           IsAbstain = votingOption.IsAbstain, 
                           Name = votingOption.Name,
                           Description = votingOption.Description,
                           OptionChoice = votingOption.OptionChoice
                       };
        }

        /// <summary>
        /// Builds a detached VotingAgendaItemResultEx tree from the current entity graph. It
        /// creates a new Ex object for every weight, option and detail instead of sharing the
        /// entity instances.
        /// </summary>
        public VotingAgendaItemResultEx Copy()
        {
            var result = new VotingAgendaItemResultEx();

            result.Message = Message;
            result.Id = Id;
            result.IsHungVoting = IsHungVoting;

            // Total, NotVoted and Voted must be non-null here because their Count and Weight are
            // read directly. NotVoted is copied into the Ex property named NoteVoted.
            result.Total = new VotingWeightEx{ Count = Total.Count, Weight = Total.Weight};
            result.NoteVoted = new VotingWeightEx { Count = NotVoted.Count, Weight = NotVoted.Weight };
            result.Voted = new VotingWeightEx { Count = Voted.Count, Weight = Voted.Weight };

            // The list is always created, so a result with no details copies as an empty list
            // rather than null.
            result.VotingOptionVoteDetails = new List<VotingOptionVoteDetailEx>();
            if (VotingOptionVoteDetails != null)
                foreach (var votingOptionVoteDetail in VotingOptionVoteDetails)
                {
                    // A detail's VotingOption may be null and then copies as null, but its
                    // VotingWeight must be present because its Count and Weight are read directly.
                    var votingOption = VotingOptionCopy(votingOptionVoteDetail.VotingOption);
                    var votingWeight = new VotingWeightEx
                                           {
                                               Count = votingOptionVoteDetail.VotingWeight.Count,
                                               Weight = votingOptionVoteDetail.VotingWeight.Weight
                                           };
                    result.VotingOptionVoteDetails.Add(new VotingOptionVoteDetailEx
                    {
                        VotingOption = votingOption,
                        VotingWeight = votingWeight,
                    });
                }

            // AuthorityAssigned must be non-null here. Its Present, Register and voted values go
            // into a new AuthorityAssignedEx, with voted landing in Voted.
            result.VotingResultOption = VotingOptionCopy(VotingResultOption);
            result.AuthorityAssigned = new AuthorityAssignedEx { Present = AuthorityAssigned.Present, 
                Register = AuthorityAssigned.Register, Voted = AuthorityAssigned.voted};

            return result;
        }

        public VotingAgendaItemResult ToNewObject()
        {
            // Produces an unsaved duplicate entity. Id is set to 0 instead of this key, the scalar
            // values are copied, and the three weights and AuthorityAssigned are duplicated
            // through their own ToNewObject calls, so all four must be non-null. VotingAgendaItem,
            // VotingResultOption and VotingOptionVoteDetails are left unset on the copy.
            var result = new VotingAgendaItemResult();

            result.Id = 0;
			result.Message = Message;
			result.IsHungVoting = IsHungVoting;

            result.Total = Total.ToNewObject();
            result.Voted = Voted.ToNewObject();
            result.NotVoted = NotVoted.ToNewObject();
            result.AuthorityAssigned = AuthorityAssigned.ToNewObject();

            return result;
        }

        #endregion Copy

        public double GetTotalWeight(bool isIncludingVotingWeight)
        {
            // The flag chooses the measure: false returns the head count and true returns the
            // weighted sum. For a Total with Count 12 and Weight 57.5, false gives 12 and true
            // gives 57.5. Total must be non-null.
            if (isIncludingVotingWeight == false)
                return Total.Count;

            return Total.Weight;
        }

        public double GetNotVotedWeight(bool isIncludingVotingWeight)
        {
            // Same count-or-weight choice as GetTotalWeight, applied to NotVoted, which must be
            // non-null.
            if (isIncludingVotingWeight == false)
                return NotVoted.Count;

            return NotVoted.Weight;
        }

        public double GetVotedWeight(bool isIncludingVotingWeight)
        {
            // Same choice, applied to Voted, which must be non-null. Pass the same flag to all
            // three getters so that counts and weights are not mixed in one figure.
            if (isIncludingVotingWeight == false)
                return Voted.Count;

            return Voted.Weight;
        }
        #endregion Not Generated
	}
}
