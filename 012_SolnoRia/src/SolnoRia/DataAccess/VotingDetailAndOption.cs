/*
 * Defines two Entity Framework entity classes for the conceptual model namespace CoCoS.DataAccess:
 * a single vote record and a selectable voting option. Both derive from EntityObject, so scalar
 * setters report to the change tracker and navigation properties resolve through the
 * RelationshipManager. A vote record points to one option, one agenda item and one meeting user,
 * and an option holds the vote records that chose it on the other end of the same association.
 * Both classes carry a CoCoSEditState flag that each constructor sets to Unchanged and that is
 * serialized but not mapped. Copy helpers build detached instances from scalar values, and
 * GenerateOptions builds a numbered option list from static colour and majority-text tables.
 */
using System.Linq;

namespace SolnoRia.DataAccess
{
    #region Contexts
    /// <summary>
    /// The EdmEntityType name and namespace must match the conceptual model, not the C# namespace.
    /// IsReference=true makes the DataContractSerializer write each object once and refer back to
    /// it afterwards, which the two-way vote/option links need to serialize without endless
    /// recursion.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="VotingDetail")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class VotingDetail : global::System.Data.Objects.DataClasses.EntityObject, ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region オブジェクト修正時イベント
        /// <summary>
        /// This event is raised only through RaisePropertyChanged; the scalar setters below report
        /// through ReportPropertyChanging and ReportPropertyChanged instead.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            // The handler is copied to a local before the null check, so an unsubscribe between
            // the check and the call cannot leave a null delegate to invoke.
            global::System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if(handler != null) {
                handler(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region ファクトリメソッド
        /// <summary>
        /// 新しい VotingDetail オブジェクトを作成します。
        /// </summary>
        /// <param name="id">Id プロパティの初期値。</param>
        /// <param name="systemUnitId">SystemUnitId プロパティの初期値。</param>
        /// <param name="voteTime">VoteTime プロパティの初期値。</param>
        public static VotingDetail CreateVotingDetail(global::System.Int32 id, global::System.Int32 systemUnitId, global::System.DateTime voteTime)
        {
            // Sets only the three values the caller must supply. Weight stays 0, IsAuthorityVote
            // and AuthorityByUserId stay null, no relationship is set, and the constructor has
            // already set the state to Unchanged.
            VotingDetail votingDetail = new VotingDetail();
            votingDetail.Id = id;
            votingDetail.SystemUnitId = systemUnitId;
            votingDetail.VoteTime = voteTime;
            return votingDetail;
        }
        #endregion

        /// <summary>
        /// This property has no EdmScalarProperty attribute, so EF neither maps it nor tracks its
        /// changes. It is a plain auto-property, so assigning it raises no notification, yet
        /// Order=1 still puts it first in the data contract.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        public VotingDetail() 
        {
            // Every instance starts Unchanged, including the copies ScalarCopy creates, because
            // they are built through this constructor.
            CoCoSEditState = ObjectState.Unchanged;
        }

        #region プリミティブ プロパティ
        /// <summary>
        /// 既定値: 0
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public global::System.Int32 Id
        {
            // Id is the entity key.
            get
            {
                return _Id;
            }
            set
            {
                // The setter returns early when the value is equal, so assigning an identical key
                // reports nothing. The other setters report a change even when the new value
                // equals the current one.
                if (_Id != value)
                {
                    // ReportPropertyChanging has to run before the field is written so the tracker
                    // can record the old value. ReportPropertyChanged then follows the write.
                    this.ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id = default(global::System.Int32);
        
        /// <summary>
        /// 既定値: 0
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public global::System.Int32 SystemUnitId
        {
            get
            {
                return _SystemUnitId;
            }
            set
            {
                // Nothing compares the new value with the old one here, so even assigning the same
                // number reports a change.
                this.ReportPropertyChanging("SystemUnitId");
                _SystemUnitId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SystemUnitId");
            }
        }
        private global::System.Int32 _SystemUnitId = default(global::System.Int32);
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public global::System.Nullable<global::System.Boolean> IsAuthorityVote
        {
            get
            {
                return _IsAuthorityVote;
            }
            set
            {
                this.ReportPropertyChanging("IsAuthorityVote");
                _IsAuthorityVote = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsAuthorityVote");
            }
        }
        private global::System.Nullable<global::System.Boolean> _IsAuthorityVote = default(global::System.Nullable<global::System.Boolean>);
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public global::System.Nullable<global::System.Int32> AuthorityByUserId
        {
            get
            {
                return _AuthorityByUserId;
            }
            set
            {
                this.ReportPropertyChanging("AuthorityByUserId");
                _AuthorityByUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AuthorityByUserId");
            }
        }
        private global::System.Nullable<global::System.Int32> _AuthorityByUserId = default(global::System.Nullable<global::System.Int32>);
        
        /// <summary>
        /// 既定値: 0
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public global::System.Double Weight
        {
            // Weight is non-nullable with a default of 0. The setter applies no range check of its
            // own, so any double is stored.
            get
            {
                return _Weight;
            }
            set
            {
                this.ReportPropertyChanging("Weight");
                _Weight = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Weight");
            }
        }
        private global::System.Double _Weight = default(global::System.Double);
        
        /// <summary>
        /// VoteTime is non-nullable. An instance built without the factory keeps default(DateTime)
        /// until it is set.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public global::System.DateTime VoteTime
        {
            get
            {
                return _VoteTime;
            }
            set
            {
                this.ReportPropertyChanging("VoteTime");
                _VoteTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("VoteTime");
            }
        }
        private global::System.DateTime _VoteTime = default(global::System.DateTime);

        #endregion


        #region ナビゲーション プロパティ

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the XML and SOAP serializers from following the graph,
        /// while DataMember still includes the reference for the DataContractSerializer. The getter
        /// returns the reference's Value, which is null when the related item has been neither
        /// assigned nor loaded.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingDetailVotingAgendaItem", "VotingAgendaItem")]
        public VotingAgendaItem VotingAgendaItem
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItem>("CoCoS.DataAccess.VotingDetailVotingAgendaItem", "VotingAgendaItem").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItem>("CoCoS.DataAccess.VotingDetailVotingAgendaItem", "VotingAgendaItem").Value = value;
            }
        }
        /// <summary>
        /// The wrapper EntityReference is hidden from designers. Its getter exposes the reference
        /// object itself, which is the place to call Load or to inspect IsLoaded.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<VotingAgendaItem> VotingAgendaItemReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItem>("CoCoS.DataAccess.VotingDetailVotingAgendaItem", "VotingAgendaItem");
            }
            set
            {
                // A null assignment is ignored and the existing reference object stays. A non-null
                // value is handed to InitializeRelatedReference, which binds it to this entity
                // under the given relationship and role.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingAgendaItem>("CoCoS.DataAccess.VotingDetailVotingAgendaItem", "VotingAgendaItem", value);
                }
            }
        }

        /// <summary>
        /// This uses the same association, VotingOptionVotingDetail, that
        /// VotingOption.VotingDetail_VotedOption uses from the option end. Both ends therefore
        /// describe one link, and the relationship and role strings must stay identical on both
        /// sides.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingOptionVotingDetail", "VotingOption")]
        public VotingOption VotedOption
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingOption>("CoCoS.DataAccess.VotingOptionVotingDetail", "VotingOption").Value;
            }
            // Assigning Value goes through the RelationshipManager, which keeps the inverse
            // collection on the option in step with this reference.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingOption>("CoCoS.DataAccess.VotingOptionVotingDetail", "VotingOption").Value = value;
            }
        }
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<VotingOption> VotedOptionReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingOption>("CoCoS.DataAccess.VotingOptionVotingDetail", "VotingOption");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingOption>("CoCoS.DataAccess.VotingOptionVotingDetail", "VotingOption", value);
                }
            }
        }

        /// <summary>
        /// The property name VoteUser differs from the role name MeetingUser. Only the strings in
        /// the attribute and in the RelationshipManager calls have to match the model.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingDetailMeetingUser", "MeetingUser")]
        public MeetingUser VoteUser
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MeetingUser>("CoCoS.DataAccess.VotingDetailMeetingUser", "MeetingUser").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MeetingUser>("CoCoS.DataAccess.VotingDetailMeetingUser", "MeetingUser").Value = value;
            }
        }
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<MeetingUser> VoteUserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MeetingUser>("CoCoS.DataAccess.VotingDetailMeetingUser", "MeetingUser");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<MeetingUser>("CoCoS.DataAccess.VotingDetailMeetingUser", "MeetingUser", value);
                }
            }
        }


        #endregion

        /// <summary>
        /// このオブジェクトのスカラーのプロパティのみをコピー
        /// </summary>
        private VotingDetail ScalarCopy()
        {
            // Copies the six mapped scalar values into a new instance. Each value goes through its
            // setter, so the copy reports changes while the values are assigned. No relationship
            // and no CoCoSEditState is copied, so the copy starts Unchanged and detached.
            return new VotingDetail
            {
                Id = this.Id,
                SystemUnitId = this.SystemUnitId,
                IsAuthorityVote = this.IsAuthorityVote,
                AuthorityByUserId = this.AuthorityByUserId,
                Weight = this.Weight,
                VoteTime = this.VoteTime
            };
        }

        /// <summary>
        /// このEntityが持つリレーションも合わせて複製
        /// </summary>
        public VotingDetail CopyThisInstance()
        {
            // The copy keeps the source's Id, so it carries the same key as the original.
            var vd = this.ScalarCopy();
            // VotedOption and VotingAgendaItem must both be non-null here and on the next line, or
            // a NullReferenceException is thrown. VoteUser is not copied, so the result has no
            // user.
            vd.VotedOption = this.VotedOption.CopyThisInstance();
            vd.VotingAgendaItem = this.VotingAgendaItem.CopyThisInstance();
            return vd;
        }
    }
    
    /// <summary>
    /// The mapping attributes work as on VotingDetail. IsReference=true matters here too, because
    /// an option's VotingDetail_VotedOption collection points back at votes that point at the
    /// option.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="VotingOption")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class VotingOption : global::System.Data.Objects.DataClasses.EntityObject, ICoCoSEntityState, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region オブジェクト修正時イベント
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if(handler != null) {
                handler(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region ファクトリメソッド
        /// <summary>
        /// 新しい VotingOption オブジェクトを作成します。
        /// </summary>
        /// <param name="id">Id プロパティの初期値。</param>
        /// <param name="name">Name プロパティの初期値。</param>
        /// <param name="description">Description プロパティの初期値。</param>
        /// <param name="index">Index プロパティの初期値。</param>
        /// <param name="ledColor">LedColor プロパティの初期値。</param>
        public static VotingOption CreateVotingOption(global::System.Int32 id, global::System.String name, global::System.String description, global::System.Int32 index, global::System.String ledColor)
        {
            // Name, Description and LedColor are non-nullable strings, so passing null for any of
            // them throws ConstraintException from SetValidValue. OptionChoice and IsAbstain stay
            // null, and MajorityAchievedDetail keeps its initial empty string.
            VotingOption votingOption = new VotingOption();
            votingOption.Id = id;
            votingOption.Name = name;
            votingOption.Description = description;
            votingOption.Index = index;
            votingOption.LedColor = ledColor;
            return votingOption;
        }
        #endregion

        #region プリミティブ プロパティ
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        /// <summary>
        /// GenerateOptions takes colour i-1 for option i, so this array caps the option count at
        /// 10. A larger count throws an IndexOutOfRangeException. The colours are written as WPF's
        /// Color.ToString() gives them, so the data layer needs no WPF (which Mono lacks).
        /// </summary>
        public static readonly string[] DefaultColors =
        {
            "#FF008000", // Green
            "#FFFFFF00", // Yellow
            "#FFFF0000", // Red
            "#FF9ACD32", // YellowGreen
            "#FF8B0000", // DarkRed
            "#FFADD8E6", // LightBlue
            "#FFF08080", // LightCoral
            "#FFBA55D3", // MediumOrchid
            "#FF9370DB", // MediumPurple
            "#FF9370DB"  // MediumPurple
        };

        public VotingOption() 
        {
            // Each option, including those from the copy helpers and GenerateOptions, starts
            // Unchanged.
            CoCoSEditState = ObjectState.Unchanged;
        }

        /// <summary>
        /// 既定値: 0
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // As with VotingDetail.Id, an equal key is not reported again. The other setters
                // report on every assignment.
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id = default(global::System.Int32);
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // The second argument marks the value as non-nullable, so a null Name makes
                // SetValidValue throw ConstraintException. ReportPropertyChanging has already run
                // at that point, and the field keeps its previous value.
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name = default(global::System.String);
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description = default(global::System.String);
        
        /// <summary>
        /// GenerateOptions sets OptionChoice to the same 1-based number as Index.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public global::System.Nullable<global::System.Int32> OptionChoice
        {
            get
            {
                return _OptionChoice;
            }
            set
            {
                this.ReportPropertyChanging("OptionChoice");
                _OptionChoice = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OptionChoice");
            }
        }
        private global::System.Nullable<global::System.Int32> _OptionChoice = default(global::System.Nullable<global::System.Int32>);
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public global::System.Nullable<global::System.Boolean> IsAbstain
        {
            get
            {
                return _IsAbstain;
            }
            set
            {
                this.ReportPropertyChanging("IsAbstain");
                _IsAbstain = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsAbstain");
            }
        }
        private global::System.Nullable<global::System.Boolean> _IsAbstain = default(global::System.Nullable<global::System.Boolean>);
        
        /// <summary>
        /// In generated options Index runs 1, 2, … count, in list order.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public global::System.Int32 Index
        {
            get
            {
                return _Index;
            }
            set
            {
                this.ReportPropertyChanging("Index");
                _Index = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Index");
            }
        }
        private global::System.Int32 _Index = default(global::System.Int32);
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public global::System.String LedColor
        {
            get
            {
                return _LedColor;
            }
            set
            {
                this.ReportPropertyChanging("LedColor");
                _LedColor = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("LedColor");
            }
        }
        private global::System.String _LedColor = default(global::System.String);

        /// <summary>
        /// MajorityAchievedDetail is non-nullable like Name, so assigning null throws.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public global::System.String MajorityAchievedDetail
        {
            get
            {
                return _MajorityAchievedDetail;
            }
            set
            {
                this.ReportPropertyChanging("MajorityAchievedDetail");
                _MajorityAchievedDetail = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("MajorityAchievedDetail");
            }
        }

        /// <summary>
        /// Starting from an empty string rather than null lets an option that never had this value
        /// set pass through CopyThisInstance without the null check throwing. CopyNewInstance
        /// results also keep this empty string.
        /// </summary>
        private global::System.String _MajorityAchievedDetail = "";

        #endregion


        #region ナビゲーション プロパティ

        /// <summary>
        /// The getter returns the collection the RelationshipManager owns for this relationship,
        /// creating it if needed. A null assignment is ignored; a non-null collection is bound
        /// through InitializeRelatedCollection.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingOptionVotingAgendaItem", "VotingAgendaItem")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VotingAgendaItem> VotingAgendaItems
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VotingAgendaItem>("CoCoS.DataAccess.VotingOptionVotingAgendaItem", "VotingAgendaItem");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VotingAgendaItem>("CoCoS.DataAccess.VotingOptionVotingAgendaItem", "VotingAgendaItem", value);
                }
            }
        }

        /// <summary>
        /// The property is named in the singular but is a collection of templates, mapped by the
        /// VotingTemplateVotingOption association.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingTemplateVotingOption", "VotingTemplate")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VotingTemplate> VotingTemplate
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VotingTemplate>("CoCoS.DataAccess.VotingTemplateVotingOption", "VotingTemplate");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VotingTemplate>("CoCoS.DataAccess.VotingTemplateVotingOption", "VotingTemplate", value);
                }
            }
        }

        /// <summary>
        /// This is a single reference: Value is null when no result is linked or loaded, and the
        /// Reference property below gives access to the reference object itself.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingOptionVotingAgendaItemResult", "VotingAgendaItemResult")]
        public VotingAgendaItemResult VotingAgendaItemResult_ResultOption
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingOptionVotingAgendaItemResult", "VotingAgendaItemResult").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingOptionVotingAgendaItemResult", "VotingAgendaItemResult").Value = value;
            }
        }
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<VotingAgendaItemResult> VotingAgendaItemResult_ResultOptionReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingOptionVotingAgendaItemResult", "VotingAgendaItemResult");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingOptionVotingAgendaItemResult", "VotingAgendaItemResult", value);
                }
            }
        }

        /// <summary>
        /// This is the many end of the association that VotingDetail.VotedOption points through.
        /// Setting a vote's VotedOption adds the vote here, and removing a vote here clears its
        /// reference.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingOptionVotingDetail", "VotingDetail")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VotingDetail> VotingDetail_VotedOption
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VotingDetail>("CoCoS.DataAccess.VotingOptionVotingDetail", "VotingDetail");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VotingDetail>("CoCoS.DataAccess.VotingOptionVotingDetail", "VotingDetail", value);
                }
            }
        }

        /// <summary>
        /// This is a single reference to a vote-detail entity, resolved and initialized in the same
        /// way as the other references.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 14)]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingOptionVotingOptionVoteDetail", "VotingOptionVoteDetail")]
        public VotingOptionVoteDetail VotingOptionVoteDetail
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingOptionVoteDetail>("CoCoS.DataAccess.VotingOptionVotingOptionVoteDetail", "VotingOptionVoteDetail").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingOptionVoteDetail>("CoCoS.DataAccess.VotingOptionVotingOptionVoteDetail", "VotingOptionVoteDetail").Value = value;
            }
        }
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<VotingOptionVoteDetail> VotingOptionVoteDetailReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingOptionVoteDetail>("CoCoS.DataAccess.VotingOptionVotingOptionVoteDetail", "VotingOptionVoteDetail");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingOptionVoteDetail>("CoCoS.DataAccess.VotingOptionVotingOptionVoteDetail", "VotingOptionVoteDetail", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Copies eight scalar values, including Id and MajorityAchievedDetail, into a new detached
        /// option with no relationships and Unchanged state. A null Name, Description or LedColor
        /// on the source throws ConstraintException while the copy's setters run. The result
        /// compares equal to the source under Equals below.
        /// </summary>
        public VotingOption CopyThisInstance()
        {
            return new VotingOption
            {
                Description = Description,
                Id = Id,
                Index = Index,
                IsAbstain = IsAbstain,
                Name = Name,
                OptionChoice = OptionChoice,
                LedColor = LedColor,
                MajorityAchievedDetail = MajorityAchievedDetail
            };
        }

        /// <summary>
        /// Builds count new options numbered from 1, applying per-option descriptions only when
        /// descList supplies exactly one per option. Worked example: count 3 with a three-item
        /// descList gives options 1 to 3 with those descriptions and the majority texts "Motion
        /// Accepted", "Motion Postponed" and "Motion Rejected".
        /// </summary>
        public static System.Collections.Generic.List<VotingOption> GenerateOptions(int count,   System.Collections.Generic.List<string> descList = null)
        {
            var ovs = new System.Collections.Generic.List<VotingOption>();
            // Descriptions are used only when the list length matches count exactly. A list that
            // is too short or too long, such as two items for count 3, leaves every Description
            // empty rather than filling part of the list.
            var descAddflg = descList != null && descList.Count == count;
            // The range 1 to 5 matches the keys of _defaultMajorityAchievedDetailsDic exactly, so
            // the lookup below only happens when the key exists. For count 6 or more, every
            // MajorityAchievedDetail is empty.
            var isDefault = 0 < count && count <= 5;
                
            // A count of zero or less never enters the loop, so the method returns an empty list.
            for(int i=1; count>=i; i++) {
                // Name takes the colour string from DefaultColors, while LedColor is always
                // DefaultLedColor, so the two differ. With count 4, option 1 gets an empty
                // majority text, option 2 gets "Motion Accepted", option 3 "Motion Rejected" and
                // option 4 empty again.
                ovs.Add(new VotingOption {
                    Name = DefaultColors[i - 1].ToString(),
                    OptionChoice = i,
                    Index = i,
                    IsAbstain = false,
                    Description = descAddflg ? descList[i - 1] : string.Empty,
                    LedColor = DefaultLedColor,
                    MajorityAchievedDetail = isDefault ? _defaultMajorityAchievedDetailsDic[count][i - 1] : string.Empty
                });
            }
            return ovs;
        }

        /// <summary>
        /// Holds the same three strings, in the same order, as the count-3 entry of the table
        /// below. The array is public and mutable, so callers can change its elements.
        /// </summary>
        public static string[] DefaultMajorityDescription = {"Motion Accepted", "Motion Postponed", "Motion Rejected" };

        /// <summary>
        /// For each key from 1 to 5, the list has exactly key entries. GenerateOptions relies on
        /// this when it indexes [count][i - 1] for i from 1 to count. Adding a key without a list
        /// of matching length makes that lookup throw.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> _defaultMajorityAchievedDetailsDic
            = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>>
        {
            {  1, new System.Collections.Generic.List<string> { "Motion Accepted" }},
            {  2, new System.Collections.Generic.List<string> { "Motion Accepted", "Motion Rejected" }},
            {  3, new System.Collections.Generic.List<string> { "Motion Accepted", "Motion Postponed", "Motion Rejected" }},
            {  4, new System.Collections.Generic.List<string> { "", "Motion Accepted", "Motion Rejected", ""}},
            {  5, new System.Collections.Generic.List<string> {"", "Motion Accepted", "Motion Postponed", "Motion Rejected", ""}}
        };

        /// <summary>
        /// This colour name is used as LedColor for every generated option, whatever colour string
        /// its Name holds.
        /// </summary>
        public const string DefaultLedColor = "Blue";
        public const string DefaultMajorityAchievedDetail = "Majority Reached";

        /// <summary>
        /// Returns a scalar copy (see CopyThisInstance) that carries at most one agenda item, so
        /// the serialized graph stays small. No vote details, templates or result links are carried
        /// over.
        /// </summary>
        public VotingOption ClearForSerilize()
        {
            var ret = this.CopyThisInstance();
            // Count reflects only the items already present in the collection, and First comes
            // from System.Linq. If there are several agenda items, only the first one's
            // ScalarCopyNew result is attached, and the RelationshipManager also links it back to
            // the copy.
            if (this.VotingAgendaItems.Count > 0) ret.VotingAgendaItems.Add(this.VotingAgendaItems.First().ScalarCopyNew());

            return ret;
        }

        /// <summary>
        /// Unlike CopyThisInstance, this copy leaves out Id, so it gets 0, and
        /// MajorityAchievedDetail, so it keeps its empty string. The result is therefore a new
        /// option with no key. It does not compare equal to a source that has a nonzero Id or a
        /// non-empty detail.
        /// </summary>
        public VotingOption CopyNewInstance()
        {
            return new VotingOption()
            {
                Name = Name,
                Description = Description,
                OptionChoice = OptionChoice,
                IsAbstain = IsAbstain,
                Index = Index,
                LedColor = LedColor
            };
        }

        /// <summary>
        /// Two options are equal when all eight scalar values match; CoCoSEditState and
        /// relationships are ignored. String comparison with == is ordinal, and two null nullable
        /// values count as equal, so an option and its CopyThisInstance result are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var option = obj as VotingOption;
            if (option == null) return false;
            return Id == option.Id && Name == option.Name && Description == option.Description &&
                OptionChoice == option.OptionChoice && IsAbstain == option.IsAbstain && Index == option.Index &&
                LedColor == option.LedColor && MajorityAchievedDetail == option.MajorityAchievedDetail;
        }
    }

    #endregion
}
