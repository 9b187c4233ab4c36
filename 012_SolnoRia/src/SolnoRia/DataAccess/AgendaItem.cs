/*
 * Represents one item of an agenda as an Entity Framework entity: scalar properties report each
 * write to change tracking, and navigation properties resolve through the relationship manager to
 * the owning agenda, a parent and children forming a tree, speech-time settings, documents, a
 * timer template, delegate and group speech timers and sessions. CopyNewInstance walks a source
 * item recursively, copying its scalars, its settings, its documents into both the new item and
 * the given meeting, and its children with Parent pointed at the new copy. The remaining members
 * derive flags from the state, the timer template id and the timer collections, and compare a
 * fixed subset of properties. The KnownType attributes let DataContract serialization carry
 * VotingAgendaItem and LecturerAgendaItem instances where an AgendaItem is declared.
 */
namespace SolnoRia.DataAccess
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Data.Objects;
    using System.Collections.Generic;
    using System.Linq;

    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.Xml.Serialization;

    ///<summary>
    ///议题
    ///</summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName = "CoCoS.DataAccess", Name = "AgendaItem")]
    [KnownType(typeof(VotingAgendaItem))]
    [KnownType(typeof(LecturerAgendaItem))]
    public class AgendaItem : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the EDM scalar properties; each is written through its property
        /// setter so that ReportPropertyChanging and ReportPropertyChanged surround the change.
        /// </summary>
        private int _Id;
        private string _Title;
        private string _Description;
        private string _State;
        private decimal _Sequence;
        private string _Type;
        private Nullable<int> _ParentId;
        private int _AgendaId;
        private string _SequenceString;
        private string _Reference;
        private Nullable<bool> _IsShowReference;

        private Nullable<Guid> _AdvancedSpeechTimerTemplateId;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copies the delegate to a local first, so a handler removed on another thread between
            // the null check and the call cannot turn the invocation into a null dereference.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Create a new AgendaItem object.
        /// </summary>
        /// <param name="id">Initial value of Id.</param>
        /// <param name="title">Initial value of Title.</param>
        /// <param name="description">Initial value of Description.</param>
        /// <param name="state">Initial value of State.</param>
        /// <param name="sequence">Initial value of Sequence.</param>
        /// <param name="agendaId">Initial value of AgendaId.</param>
        public static AgendaItem CreateAgendaItem(global::System.Int32 id, global::System.String title, global::System.String description, global::System.String state, global::System.Decimal sequence, global::System.Int32 agendaId)
        {
            // Sets only the values that are non-nullable in the model; because the Title,
            // Description and State setters pass false as the nullable flag to SetValidValue, a
            // null for any of them throws instead of producing an item.
            return new AgendaItem
            {
                Id = id,
                Title = title,
                Description = description,
                State = state,
                Sequence = sequence,
                AgendaId = agendaId
            };
        }

        /// <summary>
        /// Edit state carried through serialization separately from Entity Framework's own entity
        /// state; it is a plain auto-property, so changing it reports nothing to change tracking.
        /// </summary>
        [DataMemberAttribute(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        /// <summary>
        /// Starts true, so a newly constructed item is expanded until told otherwise;
        /// CopyNewInstance overwrites it with the source item's value.
        /// </summary>
        private bool _IsExpanded = true;

        /// <summary>
        /// A constructed instance, including each copy made by CopyNewInstance, begins with
        /// CoCoSEditState set to Unchanged.
        /// </summary>
        public AgendaItem()
        {
            CoCoSEditState = ObjectState.Unchanged;
        }

        #region Primitive Properties

        /// <summary>
        /// Gets or sets the Id.
        /// 议题Id
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute(Order = 2)]
        public Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Id is the only setter in this class that skips the report when the value is
                // unchanged, so reassigning the same key raises no events; a real change still
                // goes through ReportPropertyChanging, which Entity Framework refuses for the key
                // of an attached entity.
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Title.
        /// 议题标题
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute(Order = 3)]
        public String Title
        {
            get
            {
                return _Title;
            }
            set
            {
                this.ReportPropertyChanging("Title");
                // Passing false makes SetValidValue reject null, so Title may be an empty string
                // but never null; Description and State below follow the same rule.
                _Title = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Title");
            }
        }

        /// <summary>
        /// Gets or sets the Description.
        /// 议题描述
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute(Order = 4)]
        public String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Gets or sets the State.
        /// 当前议题的状态
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute(Order = 5)]
        public String State
        {
            get
            {
                return _State;
            }
            set
            {
                this.ReportPropertyChanging("State");
                _State = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("State");
            }
        }

        /// <summary>
        /// Gets or sets the Sequence.
        /// 议题序号
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute(Order = 6)]
        public Decimal Sequence
        {
            get
            {
                return _Sequence;
            }
            set
            {
                this.ReportPropertyChanging("Sequence");
                // Stored as a decimal, which PropertiesEquals compares by numeric value, so
                // sequences 2 and 2.00 count as the same.
                _Sequence = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Sequence");
            }
        }

        /// <summary>
        /// Gets or sets the Type.
        /// 议题类型
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 7)]
        public String Type
        {
            get
            {
                return _Type;
            }
            set
            {
                this.ReportPropertyChanging("Type");
                // Passing true lets Type be null, and PropertiesEquals treats two null types as
                // equal.
                _Type = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Type");
            }
        }

        /// <summary>
        /// Gets or sets the ParentId.
        /// 父级
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 8)]
        public Nullable<Int32> ParentId
        {
            get
            {
                return _ParentId;
            }
            set
            {
                this.ReportPropertyChanging("ParentId");
                // ParentId is a scalar separate from the Parent navigation property;
                // CopyNewInstance sets Parent on copied children but never assigns ParentId, while
                // PropertiesEquals compares ParentId, with two nulls counting as equal.
                _ParentId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ParentId");
            }
        }

        /// <summary>
        /// Gets or sets the AgendaId.
        /// 所属议程Id
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute(Order = 9)]
        public Int32 AgendaId
        {
            get
            {
                return _AgendaId;
            }
            set
            {
                this.ReportPropertyChanging("AgendaId");
                _AgendaId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AgendaId");
            }
        }

        /// <summary>
        /// Gets or sets the SequenceString.
        /// 全序号
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 10)]
        public String SequenceString
        {
            get
            {
                return _SequenceString;
            }
            set
            {
                this.ReportPropertyChanging("SequenceString");
                _SequenceString = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("SequenceString");
            }
        }

        /// <summary>
        /// Gets or sets the IsExpanded.
        /// 是否展开
        /// </summary>
        [DataMemberAttribute(Order = 11)]
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        public Boolean IsExpanded
        {
            get
            {
                return _IsExpanded;
            }
            set
            {
                this.ReportPropertyChanging("IsExpanded");
                _IsExpanded = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Gets or sets the Reference.
        /// 引用文件名
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 12)]
        public String Reference
        {
            get
            {
                return _Reference;
            }
            set
            {
                this.ReportPropertyChanging("Reference");
                _Reference = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Reference");
            }
        }

        /// <summary>
        /// Gets or sets the IsShowReference.
        /// 显示还是引用
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 13)]
        public Nullable<Boolean> IsShowReference
        {
            get
            {
                return _IsShowReference;
            }
            set
            {
                this.ReportPropertyChanging("IsShowReference");
                _IsShowReference = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsShowReference");
            }
        }

        /// <summary>
        /// Gets or sets the AdvancedSpeechTimerTemplateId
        /// 计时设置Id
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 14)]

        public Nullable<Guid> AdvancedSpeechTimerTemplateId
        {
            get
            {
                return _AdvancedSpeechTimerTemplateId;
            }
            set
            {
                this.ReportPropertyChanging("AdvancedSpeechTimerTemplateId");
                _AdvancedSpeechTimerTemplateId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AdvancedSpeechTimerTemplateId");
            }
        }

        /// <summary>
        /// Holds the template name alongside AdvancedSpeechTimerTemplateId; CopyNewInstance copies
        /// the id but not this name, so a copy starts with the name null.
        /// </summary>
        private string _AdvancedSpeechTimerTemplateName;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute(Order = 15)]
        public string AdvancedSpeechTimerTemplateName
        {
            get
            {
                return _AdvancedSpeechTimerTemplateName;
            }
            set
            {
                this.ReportPropertyChanging("AdvancedSpeechTimerTemplateName");
                this._AdvancedSpeechTimerTemplateName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("AdvancedSpeechTimerTemplateName");
            }
        }


        private Nullable<Boolean> _UseParentAdvancedSpeechTimer;
        [DataMemberAttribute(Order = 16)]
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        public Nullable<Boolean> UseParentAdvancedSpeechTimer
        {
            get
            {
                return _UseParentAdvancedSpeechTimer;
            }
            set
            {
                this.ReportPropertyChanging("UseParentAdvancedSpeechTimer");
                // Copied unchanged by CopyNewInstance, so a null here stays null on the copy.
                _UseParentAdvancedSpeechTimer = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UseParentAdvancedSpeechTimer");
            }
        }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// 所属议程
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order = 17)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AgendaItemAgenda", "Agenda")]
        public Agenda Agenda
        {
            get
            {
                // Reads the Agenda end of the AgendaItemAgenda association through the
                // relationship manager; Value is null while no related Agenda is attached or
                // loaded, and assigning Value replaces the relationship the manager tracks.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenda>("CoCoS.DataAccess.AgendaItemAgenda", "Agenda").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenda>("CoCoS.DataAccess.AgendaItemAgenda", "Agenda").Value = value;
            }
        }

        /// <summary>
        /// 所属议程
        /// </summary>
        [Browsable(false)]
        public EntityReference<Agenda> AgendaReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenda>("CoCoS.DataAccess.AgendaItemAgenda", "Agenda");
            }
            set
            {
                // A null assignment is ignored rather than clearing the reference; a non-null one
                // is handed to InitializeRelatedReference, and the other Reference and collection
                // setters below treat null in the same way.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Agenda>("CoCoS.DataAccess.AgendaItemAgenda", "Agenda", value);
                }
            }
        }

        /// <summary>
        /// 子级议题
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order = 18)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AgendaItemAgendaItem", "AgendaItem1")]
        public EntityCollection<AgendaItem> Children
        {
            get
            {
                // Children and Parent are the two ends of the single AgendaItemAgendaItem
                // association, with role AgendaItem1 for the children and role AgendaItem for the
                // parent, so they describe the same tree from opposite sides.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<AgendaItem>("CoCoS.DataAccess.AgendaItemAgendaItem", "AgendaItem1");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<AgendaItem>("CoCoS.DataAccess.AgendaItemAgendaItem", "AgendaItem1", value);
                }
            }
        }

        /// <summary>
        /// 父级
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order = 19)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AgendaItemAgendaItem", "AgendaItem")]
        public AgendaItem Parent
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AgendaItem>("CoCoS.DataAccess.AgendaItemAgendaItem", "AgendaItem").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AgendaItem>("CoCoS.DataAccess.AgendaItemAgendaItem", "AgendaItem").Value = value;
            }
        }

        /// <summary>
        /// 父级
        /// </summary>
        [Browsable(false)]
        public EntityReference<AgendaItem> ParentReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AgendaItem>("CoCoS.DataAccess.AgendaItemAgendaItem", "AgendaItem");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AgendaItem>("CoCoS.DataAccess.AgendaItemAgendaItem", "AgendaItem", value);
                }
            }
        }

        /// <summary>
        /// 议题发言计时设置
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order = 20)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AgendaItemSpeechTimeSettingsAgendaItem", "AgendaItemSpeechTimeSettings")]
        public AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettings
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AgendaItemSpeechTimeSettings>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsAgendaItem", "AgendaItemSpeechTimeSettings").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AgendaItemSpeechTimeSettings>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsAgendaItem", "AgendaItemSpeechTimeSettings").Value = value;
            }
        }

        /// <summary>
        /// 议题发言计时设置
        /// </summary>
        [Browsable(false)]
        public EntityReference<AgendaItemSpeechTimeSettings> AgendaItemSpeechTimeSettingsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AgendaItemSpeechTimeSettings>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsAgendaItem", "AgendaItemSpeechTimeSettings");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AgendaItemSpeechTimeSettings>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsAgendaItem", "AgendaItemSpeechTimeSettings", value);
                }
            }
        }

        /// <summary>
        /// 关联文件
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order = 21)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "DocumentAgendaItem", "Document")]
        public EntityCollection<Document> Documents
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Document>("CoCoS.DataAccess.DocumentAgendaItem", "Document");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Document>("CoCoS.DataAccess.DocumentAgendaItem", "Document", value);
                }
            }
        }

        /// <summary>
        /// 引用的设置模板
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order = 22)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AgendaItemAdvancedSpeechTimerTemplate", "AdvancedSpeechTimerTemplate")]
        public AdvancedSpeechTimerTemplate AdvancedSpeechTimerTemplate
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AdvancedSpeechTimerTemplate>("CoCoS.DataAccess.AgendaItemAdvancedSpeechTimerTemplate", "AdvancedSpeechTimerTemplate").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AdvancedSpeechTimerTemplate>("CoCoS.DataAccess.AgendaItemAdvancedSpeechTimerTemplate", "AdvancedSpeechTimerTemplate").Value = value;
            }
        }

        [Browsable(false)]
        public EntityReference<AdvancedSpeechTimerTemplate> AdvancedSpeechTimerTemplateReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AdvancedSpeechTimerTemplate>("CoCoS.DataAccess.AgendaItemAdvancedSpeechTimerTemplate", "AdvancedSpeechTimerTemplate");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AdvancedSpeechTimerTemplate>("CoCoS.DataAccess.AgendaItemAdvancedSpeechTimerTemplate", "AdvancedSpeechTimerTemplate", value);
                }
            }
        }

        /// <summary>
        /// 关联的代表发言单元集合
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order = 23)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AgendaItemAgendaDelegateSpeechTimer", "AgendaDelegateSpeechTimer")]
        public EntityCollection<AgendaDelegateSpeechTimer> DelegateSpeechTimers
        {
            get
            {
                // HasSpeechTimers reads this collection together with GroupSpeechTimers;
                // CopyNewInstance copies neither, so a copy starts with both empty.
                return
                    ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection
                        <AgendaDelegateSpeechTimer>("CoCoS.DataAccess.AgendaItemAgendaDelegateSpeechTimer",
                                                        "AgendaDelegateSpeechTimer");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection
                        <AgendaDelegateSpeechTimer>("CoCoS.DataAccess.AgendaItemAgendaDelegateSpeechTimer",
                                                        "AgendaDelegateSpeechTimer", value);
                }
            }
        }

        /// <summary>
        /// 关联的小组发言单元实体集合
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order = 24)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AgendaItemAgendaGroupSpeechTimer", "AgendaGroupSpeechTimer")]
        public EntityCollection<AgendaGroupSpeechTimer> GroupSpeechTimers
        {
            get
            {
                return
                    ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection
                        <AgendaGroupSpeechTimer>("CoCoS.DataAccess.AgendaItemAgendaGroupSpeechTimer", "AgendaGroupSpeechTimer");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection
                        <AgendaGroupSpeechTimer>("CoCoS.DataAccess.AgendaItemAgendaGroupSpeechTimer", "AgendaGroupSpeechTimer", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order = 25)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AgendaItemAgendaItemSession", "AgendaItemSession")]
        public EntityCollection<AgendaItemSession> Sessions
        {
            get
            {
                return
                    ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection
                        <AgendaItemSession>("CoCoS.DataAccess.AgendaItemAgendaItemSession", "AgendaItemSession");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection
                        <AgendaItemSession>("CoCoS.DataAccess.AgendaItemAgendaItemSession", "AgendaItemSession", value);
                }
            }
        }
        #endregion

        /// <summary>
        /// These two counters carry DataMember but no EdmScalarProperty attribute, so they travel
        /// with serialized items without being mapped columns or taking part in change reporting;
        /// CopyNewInstance does not copy them.
        /// </summary>
        [DataMemberAttribute]
        public int MicActivationNum { get; set; }

        [DataMemberAttribute]
        public int MicRequestNum { get; set; }

        /// <summary>
        /// Builds a plain AgendaItem whatever the runtime type of this instance, unless a derived
        /// type overrides the method, and fills it from this item through the overload below.
        /// </summary>
        public virtual AgendaItem CopyNewInstance(Agenda agenda, Meeting meeting)
        {
            var result = new AgendaItem();
            result.CopyNewInstance(this, agenda, meeting);
            return result;
        }
        /// <summary>
        /// Copies from agendaItem into this instance and places it under the given agenda; Id,
        /// ParentId, the Agenda link, the template link and name, the delegate and group timers,
        /// the sessions and the two microphone counters are not copied, so Id stays 0 on a freshly
        /// constructed target.
        /// </summary>
        public virtual void CopyNewInstance(AgendaItem agendaItem, Agenda agenda, Meeting meeting)
        {
            this.Title = agendaItem.Title;
            this.Description = agendaItem.Description;
            this.State = agendaItem.State;
            this.Sequence = agendaItem.Sequence;
            this.Type = agendaItem.Type;
            // The copy belongs to the target agenda rather than the source's agenda, so agenda
            // must be non-null even when the source has no children.
            this.AgendaId = agenda.Id;
            this.SequenceString = agendaItem.SequenceString;
            this.IsExpanded = agendaItem.IsExpanded;
            this.Reference = agendaItem.Reference;
            this.IsShowReference = agendaItem.IsShowReference;
            // The settings object is cloned through CopyThisInstance rather than shared, so the
            // copy gets its own settings entity; a source without settings yields a copy without
            // settings.
            this.AgendaItemSpeechTimeSettings = agendaItem.AgendaItemSpeechTimeSettings == null ? null : agendaItem.AgendaItemSpeechTimeSettings.CopyThisInstance();
            this.AdvancedSpeechTimerTemplateId = agendaItem.AdvancedSpeechTimerTemplateId;
            this.UseParentAdvancedSpeechTimer = agendaItem.UseParentAdvancedSpeechTimer;

            #region 复制议题关联的文件
            if (agendaItem.Documents != null)
            {
                foreach (var document in agendaItem.Documents)
                {
                    // Each document is copied for the target meeting and added both to this item's
                    // Documents and to meeting.Documents, so meeting must be non-null whenever the
                    // source item or any descendant has documents.
                    var copyDocument = document.CopyNewInstance(meeting);
                    Documents.Add(copyDocument);
                    meeting.Documents.Add(copyDocument);
                }
            }
            #endregion

            #region 复制子级议题
            if (agendaItem.Children != null && agendaItem.Children.Count > 0)
            {
                // Each child is copied through the virtual CopyNewInstance, so an override in a
                // derived item type runs for that child, and the recursion copies the child's own
                // documents and children with the same agenda and meeting before the copy is
                // attached here; for a source with two children, one of which has a child of its
                // own, the call produces three descendant copies under the target.
                foreach (var copyAgendaItem in from childAIs in agendaItem.Children
                                               let copyAgendaItem = childAIs.CopyNewInstance(agenda, meeting)
                                               select copyAgendaItem)
                {
                    // The copied child is linked both by setting its Parent to this item and by
                    // adding it to Children, so the tree of copies has the same shape as the
                    // source tree, level by level.
                    copyAgendaItem.Parent = this;
                    Children.Add(copyAgendaItem);
                }
            }
            #endregion

        }
        public bool HasSpeechTimers
        {
            get
            {
                // True when either timer collection holds at least one element; the delegate
                // timers are checked first and the group timers only when there are none.
                return DelegateSpeechTimers.Any() || GroupSpeechTimers.Any();
            }
        }

        public void VerifyAdvancedSpeechTimerTemplate()
        {
            // Maps Guid.Empty to null and leaves other values alone; a null id also passes the
            // check and is reassigned null, which still raises change notifications because the
            // setter does not compare values.
            if (AdvancedSpeechTimerTemplateId.GetValueOrDefault() == Guid.Empty) AdvancedSpeechTimerTemplateId = null;
        }

        public bool IsActive
        {
            // Compares State with "active" ignoring case under the current culture, so "Active"
            // and "ACTIVE" both count; State is null on a new instance until it is set, and the
            // call then throws NullReferenceException.
            get { return State.Equals("active", StringComparison.CurrentCultureIgnoreCase); }
        }

        /// <summary>
        /// False for both a null id and Guid.Empty, so it agrees with
        /// VerifyAdvancedSpeechTimerTemplate, which turns the empty value into null.
        /// </summary>
        public bool HasAdvancedTimerTemplate { get { return AdvancedSpeechTimerTemplateId.GetValueOrDefault() != Guid.Empty; } }

        /// <summary>
        /// 比较基本属性是否都相等
        /// </summary>
        /// <param name="obj">要比较的对象</param>
        /// <returns></returns>
        public virtual bool PropertiesEquals(Object obj)
        {
            if (obj == null) return false;
            // The as cast accepts derived items such as VotingAgendaItem, so an item can match an
            // instance of a derived type, while any argument that is not an AgendaItem returns
            // false.
            AgendaItem o = obj as AgendaItem;
            if (o == null) return false;

            // Compares only AgendaId, Type, Sequence, ParentId and the speech-time settings,
            // ignoring Id, Title, Description, State and the rest: two top-level items in agenda 7
            // with null Type, sequences 3 and 3.0 and no settings are equal even if their titles
            // differ. The settings go through object.Equals, which counts two nulls as equal and
            // otherwise uses whatever Equals AgendaItemSpeechTimeSettings provides.
            if (this.AgendaId == o.AgendaId && string.Equals(this.Type, o.Type) && this.Sequence == o.Sequence &&
               this.ParentId == o.ParentId && object.Equals(this.AgendaItemSpeechTimeSettings, o.AgendaItemSpeechTimeSettings))
                return true;

            return false;
        }
    }
}
