using SolnoRia.ClientFramework.Model.Voting;
using SolnoRia.DataAccess;
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Windows.Media;

namespace SolnoRia.ClientFramework.Service
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "VotingOption", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    public class VotingOption : EntityObject
    {
        #region private member

        public const string DefaultLedColor = "Blue";

        private bool _OperatorChoice = false;
        private double _VotedWeight = 0;
        private Brush _OptionColorBrush;
        private VotingChoiceDesc _votingChoiceDesc;

        [OptionalField]
        private ObjectState CoCoSEditStateField;

        [OptionalField]
        private int IdField;

        [OptionalField]
        private string NameField;

        [OptionalField]
        private string DescriptionField;

        [OptionalField]
        private int? OptionChoiceField;

        [OptionalField]
        private bool? IsAbstainField;

        [OptionalField]
        private int IndexField;

        [OptionalField]
        private string LedColorField;

        [OptionalField]
        private string MajorityAchievedDetailField;

        [OptionalField]
        private ObservableCollection<VotingAgendaItem> VotingAgendaItemsField;

        [OptionalField]
        private ObservableCollection<VotingTemplate> VotingTemplateField;

        [OptionalField]
        private VotingAgendaItemResult VotingAgendaItemResult_ResultOptionField;

        [OptionalField]
        private ObservableCollection<VotingDetail> VotingDetail_VotedOptionField;

        [OptionalField]
        private VotingOptionVoteDetail VotingOptionVoteDetailField;

        #endregion

        public VotingOption()
        {
            this.Description = string.Empty;
            this.IsAbstain = false;
            this.LedColor = DefaultLedColor;
            this.MajorityAchievedDetail = "";
        }

        #region properties

        public bool OperatorChoice
        {
            get { return _OperatorChoice; }
            set
            {
                if (_OperatorChoice == value) return;
                _OperatorChoice = value;
                RaisePropertyChanged("OperatorChoice");
            }
        }

        public double VotedWeight
        {
            get { return _VotedWeight; }
            set
            {
                if (_VotedWeight == value) return;
                _VotedWeight = value;
                RaisePropertyChanged("VotedWeight");
            }
        }

        public Brush OptionColorBrush
        {
            get { return _OptionColorBrush; }
            set
            {
                if (_OptionColorBrush != null && _OptionColorBrush.Equals(value)) return;
                _OptionColorBrush = value;
                RaisePropertyChanged("OptionColorBrush");
            }
        }

        public VotingChoiceDesc VotingChoiceDesc
        {
            get { return _votingChoiceDesc; }
            set
            {
                if (value == null || value.Equals(_votingChoiceDesc)) return;
                if (_votingChoiceDesc != null)
                {
                    _votingChoiceDesc.IsAssigned = false;
                }

                _votingChoiceDesc = value;
                _votingChoiceDesc.IsAssigned = true;

                this.OptionChoice = _votingChoiceDesc.OptionIndex;
                RaisePropertyChanged("VotingChoiceDesc");
            }
        }

        [OnDeserialized()]
        public void OnDeserialized(StreamingContext context)
        {
            System.Windows.Media.BrushConverter converter = new System.Windows.Media.BrushConverter();
            OptionColorBrush = (Brush)converter.ConvertFromString(this.Name);
        }

        #endregion
        public VotingOption ScalarCopy(VotingOption target)
        {
            this.Id = target.Id;
            this.Name = target.Name;
            this.Description = target.Description;
            this.OptionChoice = target.OptionChoice;
            this.IsAbstain = target.IsAbstain;
            this.Index = target.Index;
            this.LedColor = target.LedColor;
            this.MajorityAchievedDetail = target.MajorityAchievedDetail;
            return this;
        }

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
                if (!IdField.Equals(value))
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
                if (!object.ReferenceEquals(NameField, value))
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
                if (!object.ReferenceEquals(DescriptionField, value))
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
                if (!IndexField.Equals(value))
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
                if (!object.ReferenceEquals(LedColorField, value))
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
                if (!object.ReferenceEquals(MajorityAchievedDetailField, value))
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
                if (!object.ReferenceEquals(VotingAgendaItemsField, value))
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
                if (!object.ReferenceEquals(VotingTemplateField, value))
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
                if (!object.ReferenceEquals(VotingAgendaItemResult_ResultOptionField, value))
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
                if (!object.ReferenceEquals(VotingDetail_VotedOptionField, value))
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
                if (!object.ReferenceEquals(VotingOptionVoteDetailField, value))
                {
                    VotingOptionVoteDetailField = value;
                    RaisePropertyChanged("VotingOptionVoteDetail");
                }
            }
        }
    }
}
