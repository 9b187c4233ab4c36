using SolnoRia.DataAccess;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using SolnoRia.ClientFramework.Model;

namespace SolnoRia.ClientFramework.Service
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AgendaItem", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    [KnownType(typeof(LecturerAgendaItem))]
    [KnownType(typeof(VotingAgendaItem))]
    public class AgendaItem : EntityObject
    {
        public bool IsIgnorChanges { get; set; }

        public AgendaItem()
        {
            Children = new ObservableCollection<AgendaItem>();
            Documents = new ObservableCollection<Document>();
            Type = "Discussion";
            AgendaItemSpeechTimeSettings = AgendaItemSpeechTimeSettings.CreateDefaultSetting();
        }

        public AgendaItem(AgendaItem item) : this()
        {
            Title = item.Title;
            Description = item.Description;
            State = item.State;
            AgendaId = item.AgendaId;
            IsExpanded = item.IsExpanded;
            Sequence = item.Sequence;
            CoCoSEditState = item.CoCoSEditState;
            AdvancedSpeechTimerTemplateId = item.AdvancedSpeechTimerTemplateId;
            UseParentAdvancedSpeechTimer = item.UseParentAdvancedSpeechTimer;
            ParentId = item.ParentId;
            if (item.AgendaItemSpeechTimeSettings != null)
            {
                AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings
                {
                    Id = item.AgendaItemSpeechTimeSettings.Id,
                    IsEnabled = item.AgendaItemSpeechTimeSettings.IsEnabled,
                    SpeechTime = item.AgendaItemSpeechTimeSettings.SpeechTime,
                    WarningTime = item.AgendaItemSpeechTimeSettings.WarningTime,
                    AutoSwitchOff = item.AgendaItemSpeechTimeSettings.AutoSwitchOff,
                    IncludeChairman = item.AgendaItemSpeechTimeSettings.IncludeChairman,
                    CanGoNegative = item.AgendaItemSpeechTimeSettings.CanGoNegative,
                    SpeechTimeUsed = item.AgendaItemSpeechTimeSettings.SpeechTimeUsed,
                    ResetAfterTurnOff = item.AgendaItemSpeechTimeSettings.ResetAfterTurnOff,
                    CountDown = item.AgendaItemSpeechTimeSettings.CountDown,
                    IsRunning = item.AgendaItemSpeechTimeSettings.IsRunning,
                    TotalSpeechTimeUsed = item.AgendaItemSpeechTimeSettings.TotalSpeechTimeUsed,
                    HasBeenDisabled = item.AgendaItemSpeechTimeSettings.HasBeenDisabled,
                    IsDifferent = item.AgendaItemSpeechTimeSettings.IsDifferent
                };
            }
        }

        /// <summary>
        /// Transient items should be excluded from change comitting
        /// </summary>
        public static readonly List<string> IgnorChangedField = new List<string>
        {
            "IsSelected",
            "Agenda",
            "HasChanged",
            "Start",
            "End",
            "Duration",
            "State",
            "IsExpanded",
            "Sequence",
            "SequenceString",
            "AgendaId",
            "Id",
            "Type",
            "AgendaItemSpeechTimeSettings",
            "Parent",
            "VotingTemplateTitle",
            "VoteState",
            "VotingDetails",
            "VotingAgendaItemResult",
            "HasChanged",
            "IsHungVoting",
            "NrMicActivation",
            "NrMicRequest",
            "VotingStartTime",
            "VotingEndTime",
            "BeingModifiedOption",
            "AdvancedSpeechTimerTemplates",
            "IsParentOfActiveItem",
            "AdvancedSpeechTimerTemplateName"
        };

        [System.Runtime.Serialization.OnDeserialized]
        public void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            try
            {
                IsSelected = false;
                SpeechTimer = new CoConClientTimer();
                if (AgendaItemSpeechTimeSettings != null)
                {
                    SpeechTimer.SpeechTime = AgendaItemSpeechTimeSettings.SpeechTime;
                    SpeechTimer.SpeechTimeUsed = AgendaItemSpeechTimeSettings.SpeechTimeUsed;
                    SpeechTimer.IsPaused = !AgendaItemSpeechTimeSettings.IsRunning;
                }

                NrMicActivation = MicActivationNum;
                NrMicRequest = MicRequestNum;

                if (string.IsNullOrWhiteSpace(Type))
                {
                    Type = "Discussion";
                }

                SetDuration();
            }
            catch (Exception)
            {
                // Do not fail if deserialization fails
            }
        }

        public void SetDuration()
        {
            if (State != "notstarted")
            {
                AgendaItemSession session = Sessions?.OrderByDescending(x => x.StartTime).FirstOrDefault();
                if (session != null)
                {
                    if (Duration == null)
                    {
                        Duration = new CoConDuration(session.StartTime, session.EndTime);
                    }
                    else
                    {
                        Duration.StartTime = session.StartTime;
                        Duration.EndTime = session.EndTime;
                    }
                }
            }
        }

        public override string ToString()
        {
            return Title;
        }

        private bool _isSelected;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        private bool _isDetailExpanded;

        public bool IsDetailExpanded
        {
            get { return _isDetailExpanded; }
            set
            {
                if (_isDetailExpanded == value)
                {
                    return;
                }
                _isDetailExpanded = value;
                RaisePropertyChanged("IsDetailExpanded");
            }
        }

        private CoConClientTimer _speechTimer;

        public CoConClientTimer SpeechTimer
        {
            get { return _speechTimer; }
            set
            {
                if (_speechTimer != null && _speechTimer.Equals(value))
                {
                    return;
                }
                _speechTimer = value;
                RaisePropertyChanged("SpeechTimer");
            }
        }

        private bool _hasChanged;

        public bool HasChanged
        {
            get { return _hasChanged; }
            set
            {
                if (_hasChanged.Equals(value))
                {
                    return;
                }
                _hasChanged = value;
                RaisePropertyChanged("HasChanged");
            }
        }

        private CoConDuration _duration;

        public CoConDuration Duration
        {
            get { return _duration; }
            set
            {
                if (_duration != null && _duration.Equals(value))
                {
                    return;
                }
                _duration = value;
                RaisePropertyChanged("Duration");
            }
        }

        private int _nrMicActivation;

        public int NrMicActivation
        {
            get { return _nrMicActivation; }
            set
            {
                if (_nrMicActivation.Equals(value))
                {
                    return;
                }
                _nrMicActivation = value;
                RaisePropertyChanged("NrMicActivation");
            }
        }

        private int _nrMicRequest;

        public int NrMicRequest
        {
            get { return _nrMicRequest; }
            set
            {
                if (_nrMicRequest.Equals(value))
                {
                    return;
                }
                _nrMicRequest = value;
                RaisePropertyChanged("NrMicRequest");
            }
        }

        public bool IsParentOfActiveItem { get; private set; }

        public void SetParentOfActiveItem(bool value)
        {
            IsParentOfActiveItem = value;
            RaisePropertyChanged("IsParentOfActiveItem");
        }

        AdvancedSpeechTimerTemplate _selectedAdvancedSpeechTimerTemplate;

        public AdvancedSpeechTimerTemplate SelectedAdvancedSpeechTimerTemplate
        {
            get
            {
                return _selectedAdvancedSpeechTimerTemplate;
            }
            set
            {
                _selectedAdvancedSpeechTimerTemplate = value;

                AdvancedSpeechTimerTemplateId = value?.Id;
                UseParentAdvancedSpeechTimer = value?.UseParentAdvancedSpeechTimer;
                RaisePropertyChanged("SelectedAdvancedSpeechTimerTemplate");
            }
        }

        private ObservableCollection<AdvancedSpeechTimerTemplate> _advancedSpeechTimerTemplates;
        public ObservableCollection<AdvancedSpeechTimerTemplate> AdvancedSpeechTimerTemplates
        {
            get { return _advancedSpeechTimerTemplates; }
            set
            {
                _advancedSpeechTimerTemplates = value;
                RaisePropertyChanged("AdvancedSpeechTimerTemplates");
            }
        }

        public void SetUseParentAdvancedSpeechTimer(bool useParentAdvancedSpeechTimer)
        {
            UseParentAdvancedSpeechTimer = useParentAdvancedSpeechTimer;
        }

        public void SetSelectedAdvancedSpeechTimerTemplate(ICollection<AdvancedSpeechTimerTemplate> templates, int roomId)
        {
            AdvancedSpeechTimerTemplates = CreateAdvancedSpeechTimerTemplates(templates, roomId);

            if (UseParentAdvancedSpeechTimer != true)
            {
                AdvancedSpeechTimerTemplateId = AdvancedSpeechTimerTemplates.SingleOrDefault(t => t.IsDefault)?.Id;
            }

            SelectedAdvancedSpeechTimerTemplate = AdvancedSpeechTimerTemplates.
                                                  SingleOrDefault(t => t.Id == AdvancedSpeechTimerTemplateId.GetValueOrDefault()
                                                        && t.UseParentAdvancedSpeechTimer == UseParentAdvancedSpeechTimer.GetValueOrDefault());
        }

        public void LoadSelectedAdvancedSpeechTimerTemplate(ICollection<AdvancedSpeechTimerTemplate> templates, int roomId)
        {
            var tempSelectedAdvancedSpeechTimerTemplateId = AdvancedSpeechTimerTemplateId.GetValueOrDefault();
            AdvancedSpeechTimerTemplates = CreateAdvancedSpeechTimerTemplates(templates, roomId);
            SelectedAdvancedSpeechTimerTemplate = AdvancedSpeechTimerTemplates.
                                                  SingleOrDefault(t => t.Id == tempSelectedAdvancedSpeechTimerTemplateId
                                                        && t.UseParentAdvancedSpeechTimer == UseParentAdvancedSpeechTimer.GetValueOrDefault());
        }

        ObservableCollection<AdvancedSpeechTimerTemplate> CreateAdvancedSpeechTimerTemplates(
                                           ICollection<AdvancedSpeechTimerTemplate> templates,
                                           int roomId)
        {
            var advancedSpeechTimerTemplates = new ObservableCollection<AdvancedSpeechTimerTemplate>(templates);
            advancedSpeechTimerTemplates.Insert(0, new AdvancedSpeechTimerTemplate
            {
                Id = Guid.Empty,
                Name = LocalTextHelper.GetLocText("AgendaControl_UseParentAdvancedSpeechTimer"),
                RoomId = roomId,
                UseParentAdvancedSpeechTimer = true
            });

            advancedSpeechTimerTemplates.Insert(0, new AdvancedSpeechTimerTemplate
            {
                Id = Guid.Empty,
                Name = LocalTextHelper.GetLocText("AgendaControl_NoAdvanceTimerSelected"),
                RoomId = roomId,
                UseParentAdvancedSpeechTimer = false
            });

            return advancedSpeechTimerTemplates;
        }

        public void UpdateSelectedAdvancedSpeechTimerTemplate(Guid id)
        {
            SelectedAdvancedSpeechTimerTemplate = AdvancedSpeechTimerTemplates.
                                                  SingleOrDefault(t => t.Id == id
                                                        && t.UseParentAdvancedSpeechTimer == UseParentAdvancedSpeechTimer.GetValueOrDefault());
        }

        const string ActiveState = "active";
        const string EndState = "ended";

        public void Activate()
        {
            State = ActiveState;
            SetDuration();
        }

        public void Deactivate()
        {
            State = EndState;
            SetDuration();
        }

        public bool IsActive => ActiveState.Equals(State, StringComparison.CurrentCultureIgnoreCase);

        public bool IsEnded => EndState.Equals(State, StringComparison.CurrentCultureIgnoreCase);

        public bool HasAdvancedTimer
        {
            get { return AdvancedSpeechTimerTemplateId.GetValueOrDefault() != Guid.Empty; }
        }

        public bool IsUseParentSpeechTimer => UseParentAdvancedSpeechTimer == true && HasAdvancedTimer == false;

        public AgendaItemSession LastSession => Sessions?.OrderByDescending(x => x.StartTime).FirstOrDefault();

        public void RaiseTypeChanged()
        {
            RaisePropertyChanged("Type");
        }

        [OptionalField]
        private int MicActivationNumField;

        [OptionalField]
        private int MicRequestNumField;

        [OptionalField]
        private ObjectState CoCoSEditStateField;

        [OptionalField]
        private int IdField;

        [OptionalField]
        private string TitleField;

        [OptionalField]
        private string DescriptionField;

        [OptionalField]
        private string StateField;

        [OptionalField]
        private decimal SequenceField;

        [OptionalField]
        private string TypeField;

        [OptionalField]
        private int? ParentIdField;

        [OptionalField]
        private int AgendaIdField;

        [OptionalField]
        private string SequenceStringField;

        [OptionalField]
        private bool IsExpandedField;

        [OptionalField]
        private string ReferenceField;

        [OptionalField]
        private bool? IsShowReferenceField;

        [OptionalField]
        private Guid? AdvancedSpeechTimerTemplateIdField;

        [OptionalField]
        private string AdvancedSpeechTimerTemplateNameField;

        [OptionalField]
        private bool? UseParentAdvancedSpeechTimerField;

        [OptionalField]
        private Agenda AgendaField;

        [OptionalField]
        private ObservableCollection<AgendaItem> ChildrenField;

        [OptionalField]
        private AgendaItem ParentField;

        [OptionalField]
        private AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettingsField;

        [OptionalField]
        private ObservableCollection<Document> DocumentsField;

        [OptionalField]
        private AdvancedSpeechTimerTemplate AdvancedSpeechTimerTemplateField;

        [OptionalField]
        private ObservableCollection<AgendaDelegateSpeechTimer> DelegateSpeechTimersField;

        [OptionalField]
        private ObservableCollection<AgendaGroupSpeechTimer> GroupSpeechTimersField;

        [OptionalField]
        private ObservableCollection<AgendaItemSession> SessionsField;

        [DataMember]
        public int MicActivationNum
        {
            get { return MicActivationNumField; }
            set
            {
                if (!MicActivationNumField.Equals(value))
                {
                    MicActivationNumField = value;
                    RaisePropertyChanged("MicActivationNum");
                }
            }
        }

        [DataMember]
        public int MicRequestNum
        {
            get { return MicRequestNumField; }
            set
            {
                if (!MicRequestNumField.Equals(value))
                {
                    MicRequestNumField = value;
                    RaisePropertyChanged("MicRequestNum");
                }
            }
        }

        [DataMember(Order = 2)]
        public ObjectState CoCoSEditState
        {
            get { return CoCoSEditStateField; }
            set
            {
                if (!CoCoSEditStateField.Equals(value))
                {
                    CoCoSEditStateField = value;
                    RaisePropertyChanged("CoCoSEditState");
                }
            }
        }

        [DataMember(Order = 3)]
        public int Id
        {
            get { return IdField; }
            set
            {
                if (!IdField.Equals(value))
                {
                    IdField = value;
                    RaisePropertyChanged("Id");
                }
            }
        }

        [DataMember(Order = 4)]
        public string Title
        {
            get { return TitleField; }
            set
            {
                if (!ReferenceEquals(TitleField, value))
                {
                    TitleField = value;
                    RaisePropertyChanged("Title");
                }
            }
        }

        [DataMember(Order = 5)]
        public string Description
        {
            get { return DescriptionField; }
            set
            {
                if (!ReferenceEquals(DescriptionField, value))
                {
                    DescriptionField = value;
                    RaisePropertyChanged("Description");
                }
            }
        }

        [DataMember(Order = 6)]
        public string State
        {
            get { return StateField; }
            set
            {
                if (!ReferenceEquals(StateField, value))
                {
                    StateField = value;
                    RaisePropertyChanged("State");
                }
            }
        }

        [DataMember(Order = 7)]
        public decimal Sequence
        {
            get { return SequenceField; }
            set
            {
                if (!SequenceField.Equals(value))
                {
                    SequenceField = value;
                    RaisePropertyChanged("Sequence");
                }
            }
        }

        [DataMember(Order = 8)]
        public string Type
        {
            get { return TypeField; }
            set
            {
                if (!ReferenceEquals(TypeField, value))
                {
                    TypeField = value;
                    RaisePropertyChanged("Type");
                }
            }
        }

        [DataMember(Order = 9)]
        public int? ParentId
        {
            get { return ParentIdField; }
            set
            {
                if (!ParentIdField.Equals(value))
                {
                    ParentIdField = value;
                    RaisePropertyChanged("ParentId");
                }
            }
        }

        [DataMember(Order = 10)]
        public int AgendaId
        {
            get { return AgendaIdField; }
            set
            {
                if (!AgendaIdField.Equals(value))
                {
                    AgendaIdField = value;
                    RaisePropertyChanged("AgendaId");
                }
            }
        }

        [DataMember(Order = 11)]
        public string SequenceString
        {
            get { return SequenceStringField; }
            set
            {
                if (!ReferenceEquals(SequenceStringField, value))
                {
                    SequenceStringField = value;
                    RaisePropertyChanged("SequenceString");
                }
            }
        }

        [DataMember(Order = 12)]
        public bool IsExpanded
        {
            get { return IsExpandedField; }
            set
            {
                if (!IsExpandedField.Equals(value))
                {
                    IsExpandedField = value;
                    RaisePropertyChanged("IsExpanded");
                }
            }
        }

        [DataMember(Order = 13)]
        public string Reference
        {
            get { return ReferenceField; }
            set
            {
                if (!ReferenceEquals(ReferenceField, value))
                {
                    ReferenceField = value;
                    RaisePropertyChanged("Reference");
                }
            }
        }

        [DataMember(Order = 14)]
        public bool? IsShowReference
        {
            get { return IsShowReferenceField; }
            set
            {
                if (!IsShowReferenceField.Equals(value))
                {
                    IsShowReferenceField = value;
                    RaisePropertyChanged("IsShowReference");
                }
            }
        }

        [DataMember(Order = 15)]
        public Guid? AdvancedSpeechTimerTemplateId
        {
            get { return AdvancedSpeechTimerTemplateIdField; }
            set
            {
                if (!AdvancedSpeechTimerTemplateIdField.Equals(value))
                {
                    AdvancedSpeechTimerTemplateIdField = value;
                    RaisePropertyChanged("AdvancedSpeechTimerTemplateId");
                }
            }
        }

        [DataMember(Order = 16)]
        public string AdvancedSpeechTimerTemplateName
        {
            get { return AdvancedSpeechTimerTemplateNameField; }
            set
            {
                if (!ReferenceEquals(AdvancedSpeechTimerTemplateNameField, value))
                {
                    AdvancedSpeechTimerTemplateNameField = value;
                    RaisePropertyChanged("AdvancedSpeechTimerTemplateName");
                }
            }
        }

        [DataMember(Order = 17)]
        public bool? UseParentAdvancedSpeechTimer
        {
            get { return UseParentAdvancedSpeechTimerField; }
            set
            {
                if (!UseParentAdvancedSpeechTimerField.Equals(value))
                {
                    UseParentAdvancedSpeechTimerField = value;
                    RaisePropertyChanged("UseParentAdvancedSpeechTimer");
                }
            }
        }

        [DataMember(Order = 18)]
        public Agenda Agenda
        {
            get { return AgendaField; }
            set
            {
                if (!ReferenceEquals(AgendaField, value))
                {
                    AgendaField = value;
                    RaisePropertyChanged("Agenda");
                }
            }
        }

        [DataMember(Order = 19)]
        public ObservableCollection<AgendaItem> Children
        {
            get { return ChildrenField; }
            set
            {
                if (!ReferenceEquals(ChildrenField, value))
                {
                    ChildrenField = value;
                    RaisePropertyChanged("Children");
                }
            }
        }

        [DataMember(Order = 20)]
        public AgendaItem Parent
        {
            get { return ParentField; }
            set
            {
                if (!ReferenceEquals(ParentField, value))
                {
                    ParentField = value;
                    RaisePropertyChanged("Parent");
                }
            }
        }

        [DataMember(Order = 21)]
        public AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettings
        {
            get { return AgendaItemSpeechTimeSettingsField; }
            set
            {
                if (!ReferenceEquals(AgendaItemSpeechTimeSettingsField, value))
                {
                    AgendaItemSpeechTimeSettingsField = value;
                    RaisePropertyChanged("AgendaItemSpeechTimeSettings");
                }
            }
        }

        [DataMember(Order = 22)]
        public ObservableCollection<Document> Documents
        {
            get { return DocumentsField; }
            set
            {
                if (!ReferenceEquals(DocumentsField, value))
                {
                    DocumentsField = value;
                    RaisePropertyChanged("Documents");
                }
            }
        }

        [DataMember(Order = 23)]
        public AdvancedSpeechTimerTemplate AdvancedSpeechTimerTemplate
        {
            get { return AdvancedSpeechTimerTemplateField; }
            set
            {
                if (!ReferenceEquals(AdvancedSpeechTimerTemplateField, value))
                {
                    AdvancedSpeechTimerTemplateField = value;
                    RaisePropertyChanged("AdvancedSpeechTimerTemplate");
                }
            }
        }

        [DataMember(Order = 24)]
        public ObservableCollection<AgendaDelegateSpeechTimer> DelegateSpeechTimers
        {
            get { return DelegateSpeechTimersField; }
            set
            {
                if (!ReferenceEquals(DelegateSpeechTimersField, value))
                {
                    DelegateSpeechTimersField = value;
                    RaisePropertyChanged("DelegateSpeechTimers");
                }
            }
        }

        [DataMember(Order = 25)]
        public ObservableCollection<AgendaGroupSpeechTimer> GroupSpeechTimers
        {
            get { return GroupSpeechTimersField; }
            set
            {
                if (!ReferenceEquals(GroupSpeechTimersField, value))
                {
                    GroupSpeechTimersField = value;
                    RaisePropertyChanged("GroupSpeechTimers");
                }
            }
        }

        [DataMember(Order = 26)]
        public ObservableCollection<AgendaItemSession> Sessions
        {
            get { return SessionsField; }
            set
            {
                if (!ReferenceEquals(SessionsField, value))
                {
                    SessionsField = value;
                    RaisePropertyChanged("Sessions");
                }
            }
        }
    }
}
