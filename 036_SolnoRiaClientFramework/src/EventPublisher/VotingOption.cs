using SolnoRia.DataAccess;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SolnoRia.ClientFramework.EventPublisher
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "VotingOption", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class VotingOption : EntityObject
    {
        [OptionalField] private ObjectState CoCoSEditStateField;
        [OptionalField] private int IdField;
        [OptionalField] private string NameField;
        [OptionalField] private string DescriptionField;
        [OptionalField] private int? OptionChoiceField;
        [OptionalField] private bool? IsAbstainField;
        [OptionalField] private int IndexField;
        [OptionalField] private string LedColorField;
        [OptionalField] private string MajorityAchievedDetailField;
        [OptionalField] private ObservableCollection<VotingAgendaItem> VotingAgendaItemsField;
        [OptionalField] private ObservableCollection<VotingTemplate> VotingTemplateField;
        [OptionalField] private VotingAgendaItemResult VotingAgendaItemResult_ResultOptionField;
        [OptionalField] private ObservableCollection<VotingDetail> VotingDetail_VotedOptionField;
        [OptionalField] private VotingOptionVoteDetail VotingOptionVoteDetailField;

        [DataMember]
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

        [DataMember]
        public int Id
        {
            get { return IdField; }
            set
            {
                if (IdField != value)
                {
                    IdField = value;
                    RaisePropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public string Name
        {
            get { return NameField; }
            set
            {
                if (!ReferenceEquals(NameField, value))
                {
                    NameField = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        [DataMember(Order = 3)]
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

        [DataMember(Order = 4)]
        public int? OptionChoice
        {
            get { return OptionChoiceField; }
            set
            {
                if (!OptionChoiceField.Equals(value))
                {
                    OptionChoiceField = value;
                    RaisePropertyChanged("OptionChoice");
                }
            }
        }

        [DataMember(Order = 5)]
        public bool? IsAbstain
        {
            get { return IsAbstainField; }
            set
            {
                if (!IsAbstainField.Equals(value))
                {
                    IsAbstainField = value;
                    RaisePropertyChanged("IsAbstain");
                }
            }
        }

        [DataMember(Order = 6)]
        public int Index
        {
            get { return IndexField; }
            set
            {
                if (IndexField != value)
                {
                    IndexField = value;
                    RaisePropertyChanged("Index");
                }
            }
        }

        [DataMember(Order = 7)]
        public string LedColor
        {
            get { return LedColorField; }
            set
            {
                if (!ReferenceEquals(LedColorField, value))
                {
                    LedColorField = value;
                    RaisePropertyChanged("LedColor");
                }
            }
        }

        [DataMember(Order = 8)]
        public string MajorityAchievedDetail
        {
            get { return MajorityAchievedDetailField; }
            set
            {
                if (!ReferenceEquals(MajorityAchievedDetailField, value))
                {
                    MajorityAchievedDetailField = value;
                    RaisePropertyChanged("MajorityAchievedDetail");
                }
            }
        }

        [DataMember(Order = 9)]
        public ObservableCollection<VotingAgendaItem> VotingAgendaItems
        {
            get { return VotingAgendaItemsField; }
            set
            {
                if (!ReferenceEquals(VotingAgendaItemsField, value))
                {
                    VotingAgendaItemsField = value;
                    RaisePropertyChanged("VotingAgendaItems");
                }
            }
        }

        [DataMember(Order = 10)]
        public ObservableCollection<VotingTemplate> VotingTemplate
        {
            get { return VotingTemplateField; }
            set
            {
                if (!ReferenceEquals(VotingTemplateField, value))
                {
                    VotingTemplateField = value;
                    RaisePropertyChanged("VotingTemplate");
                }
            }
        }

        [DataMember(Order = 11)]
        public VotingAgendaItemResult VotingAgendaItemResult_ResultOption
        {
            get { return VotingAgendaItemResult_ResultOptionField; }
            set
            {
                if (!ReferenceEquals(VotingAgendaItemResult_ResultOptionField, value))
                {
                    VotingAgendaItemResult_ResultOptionField = value;
                    RaisePropertyChanged("VotingAgendaItemResult_ResultOption");
                }
            }
        }

        [DataMember(Order = 12)]
        public ObservableCollection<VotingDetail> VotingDetail_VotedOption
        {
            get { return VotingDetail_VotedOptionField; }
            set
            {
                if (!ReferenceEquals(VotingDetail_VotedOptionField, value))
                {
                    VotingDetail_VotedOptionField = value;
                    RaisePropertyChanged("VotingDetail_VotedOption");
                }
            }
        }

        [DataMember(Order = 13)]
        public VotingOptionVoteDetail VotingOptionVoteDetail
        {
            get { return VotingOptionVoteDetailField; }
            set
            {
                if (!ReferenceEquals(VotingOptionVoteDetailField, value))
                {
                    VotingOptionVoteDetailField = value;
                    RaisePropertyChanged("VotingOptionVoteDetail");
                }
            }
        }
    }
}
