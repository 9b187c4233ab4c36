using SolnoRia.DataAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Windows.Media;
using SolnoRia.ClientFramework.Model.Voting;


namespace SolnoRia.ClientFramework.Service
{
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0"), System.Runtime.Serialization.DataContractAttribute(Name = "VotingTemplate", Namespace = "http://schemas.datacontract.org/2004/07/SolnoRia.DataAccess", IsReference = true)]
    [Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    public class VotingTemplate : EntityObject
    {
        public static readonly Color[] VotingColors = {
                                     Colors.DarkGreen, Colors.Green, Colors.Yellow,
			                         Colors.Red, Colors.DarkRed, Colors.YellowGreen,
			                         Colors.LightBlue, Colors.LightCoral, Colors.MediumOrchid,
			                         Colors.MediumPurple, Colors.Black, Colors.Brown, Colors.Pink,
			                         Colors.Orange, Colors.Navy, Colors.Silver
		                                 };

        private VotingOption _beingModifiedOption;
        public VotingOption BeingModifiedOption
        {
            get { return _beingModifiedOption; }
            set
            {
                if (_beingModifiedOption != null && _beingModifiedOption == value) {
                    return;
                }
                _beingModifiedOption = value;
                RaisePropertyChanged("BeingModifiedOption");
            }
        }

        private ObservableCollection<VotingChoiceDesc> _choiceDescriptions;
        public ObservableCollection<VotingChoiceDesc> ChoiceDescriptions
        {
            get
            {
                if (_choiceDescriptions == null)
                {
                    _choiceDescriptions = VotingOptionFactory.GetAvailableOptionDescs((int)this.NrOfVotingOption);

                }
                return new ObservableCollection<VotingChoiceDesc>(_choiceDescriptions.Where(x => !x.IsAssigned || (_beingModifiedOption != null && x == _beingModifiedOption.VotingChoiceDesc)));
            }
        }

        private ObservableCollection<String> _votingLedColors;
        public ObservableCollection<String> VotingLedColors
        {
            get
            {
                if (_votingLedColors == null)
                {
                    _votingLedColors = VotingOptionFactory.GetAvailableLedColors((int)this.NrOfVotingOption);

                }
                return _votingLedColors;
            }
        }

        /// <remarks/>
        public VotingTemplate() {
            const int base10 = 1;
            this.Title = "";
            this.NrOfVotingOption = 3;
            this.SeeIndividualVoteResultOption = 5;
            this.SeeOverallVoteResultOption = 4;
            this.AllocateAbstainOption = 1;
            this.IsCorrection = false;
            this.IsOperatorIndicate = false;
            this.IsSignageIndicate = false;
            this.VotePanelIndicateChoice = 0;
            this.IsOutcomeEnable = false;
            this.WithBadge = false;
            this.IsQuorumEnable = false;
            this.IsQuorumAbsolute = true;
            this.QuorumValue = 0;
            this.QuorumDeterminedBy = 4;
            this.IsMajorityEnable = true;
            this.IsMajorityAbsolute = true;
            this.MajorityValue = base10;
            this.HungVoteSetting = 4;
            this.BadgeOption = 4;
            this.PassMsg = "";
            this.FailMsg = "";
            this.HungMsg = "";
            this.IsVotingChoiceNumber = false;
            this.IsPrint = false;
            this.IsVotingWithPin = false;
            this.IsEnableQuorumMsg = false;
            this.QuorumFailedMsg = "";
            this.MajorityOption = 2;
            this.IsIncludingVotingWeight = true;
            this.IsReLoginBeforeVote = false;

            this.VotingOptions = new ObservableCollection<VotingOption>();
            for (int i = 0; i < NrOfVotingOption; ++i)
            {
                var option = new VotingOption
                {
                    Description = string.Empty,
                    OptionChoice = i + 1,
                    IsAbstain = false,
                    Index = i + 1
                };
                option.Name = VotingColors[(int)option.OptionChoice].ToString();
                this.VotingOptions.Add(option);
            }
            UpdateOptionChooseDesc();

            this.VotingAgendaTimeSetting = new VotingAgendaTimeSettings
            {
                IsEnabled = false,
                SpeechTime = new TimeSpan(0, 5, 0),
                WarningTime = new TimeSpan(0, 1, 0),
                CountDown = true
            };
            this.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings
            {
                SpeechTime = new TimeSpan(0, 0, 5, 0),
                WarningTime = new TimeSpan(0, 0, 1, 0)
            };
            this.PropertyChanged -= VotingTemplate_PropertyChanged;
            this.PropertyChanged += VotingTemplate_PropertyChanged;
        }

        public VotingTemplate(VotingTemplate template)
        {
            this.Id = template.Id;
            this.Title = template.Title;
            this.NrOfVotingOption = template.NrOfVotingOption;
            this.SeeIndividualVoteResultOption = template.SeeIndividualVoteResultOption;
            this.SeeOverallVoteResultOption = template.SeeOverallVoteResultOption;
            this.AllocateAbstainOption = template.AllocateAbstainOption;
            this.IsOperatorIndicate = template.IsOperatorIndicate;
            this.IsSignageIndicate = template.IsSignageIndicate;
            this.VotePanelIndicateChoice = template.VotePanelIndicateChoice;
            this.IsCorrection = template.IsCorrection;
            this.IsOutcomeEnable = template.IsOutcomeEnable;
            this.WithBadge = template.WithBadge;
            this.BadgeOption = template.BadgeOption;
            this.IsQuorumEnable = template.IsQuorumEnable;
            this.IsQuorumAbsolute = template.IsQuorumAbsolute;
            this.QuorumValue = template.QuorumValue;
            this.QuorumDeterminedBy = template.QuorumDeterminedBy;
            this.IsMajorityEnable = template.IsMajorityEnable;
            this.IsMajorityAbsolute = template.IsMajorityAbsolute;
            this.MajorityValue = template.MajorityValue;
            this.HungVoteSetting = template.HungVoteSetting;
            this.PassMsg = template.PassMsg;
            this.FailMsg = template.FailMsg;
            this.HungMsg = template.HungMsg;
            this.IsVotingChoiceNumber = template.IsVotingChoiceNumber;
            this.IsPrint = template.IsPrint;
            this.IsVotingWithPin = template.IsVotingWithPin;
            this.QuorumFailedMsg = template.QuorumFailedMsg;
            this.IsEnableQuorumMsg = template.IsEnableQuorumMsg;
            this.IsMajorityAchievedDetailsEnabled = template.IsMajorityAchievedDetailsEnabled;

            this.MajorityOption = template.MajorityOption ?? 2;
            this.IsIncludingVotingWeight = template.IsIncludingVotingWeight;
            this.IsUnanimous = template.IsUnanimous;
            this.IsMultipleSelectionEnabled = template.IsMultipleSelectionEnabled;
            this.MultipleSelectionNumber = template.MultipleSelectionNumber;
            this.IsDefault = template.IsDefault;
            this.IsReLoginBeforeVote = template.IsReLoginBeforeVote;
            if (template.VotingOptions != null)
            {
                this.VotingOptions = new ObservableCollection<VotingOption>();
                foreach (var option in template.VotingOptions)
                {
                    VotingOption votingOption = new VotingOption
                    {
                        Name = option.Name,
                        Description = option.Description,
                        OptionChoice = option.OptionChoice,
                        IsAbstain = option.IsAbstain,
                        Index = option.Index,
                        LedColor = option.LedColor,
                        MajorityAchievedDetail = option.MajorityAchievedDetail
                    };

                    this.VotingOptions.Add(votingOption);
                }
            }
            else
            {
                this.VotingOptions = new ObservableCollection<VotingOption>();
            }
            this.UpdateOptionChooseDesc();

            this.AllocateAbstainVoteIndex = template.AllocateAbstainVoteIndex;
            if (this.AllocateAbstainVoteIndex != null)
            {
                if (this.AllocateAbstainOption == 3)
                {
                    this.SelectedVotingOption = this.VotingOptions.SingleOrDefault(y => y.Index == this.AllocateAbstainVoteIndex);
                }
            }

            if (template.VotingAgendaTimeSetting != null)
            {
                var setting = template.VotingAgendaTimeSetting;
                this.VotingAgendaTimeSetting = new VotingAgendaTimeSettings
                {
                    IsEnabled = setting.IsEnabled,
                    SpeechTime = setting.SpeechTime,
                    WarningTime = setting.WarningTime,
                    AutoSwitchOff = setting.AutoSwitchOff,
                    IncludeChairman = setting.IncludeChairman,
                    CanGoNegative = setting.CanGoNegative,
                    SpeechTimeUsed = setting.SpeechTimeUsed,
                    ResetAfterTurnOff = setting.ResetAfterTurnOff,
                    CountDown = setting.CountDown,
                    IsRunning = setting.IsRunning,
                    TotalSpeechTimeUsed = setting.TotalSpeechTimeUsed,
                    HasBeenDisabled = setting.HasBeenDisabled,
                    IsDifferent = setting.IsDifferent
                };
            }
            else
            {
                this.VotingAgendaTimeSetting = new VotingAgendaTimeSettings
                {
                    IsEnabled = false,
                    SpeechTime = new TimeSpan(0, 5, 0),
                    WarningTime = new TimeSpan(0, 1, 0),
                    CountDown = true
                };
            }
            if (template.AgendaItemSpeechTimeSettings != null)
            {
                var setting = template.AgendaItemSpeechTimeSettings;
                this.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings
                {
                    IsEnabled = setting.IsEnabled,
                    SpeechTime = setting.SpeechTime,
                    WarningTime = setting.WarningTime,
                    AutoSwitchOff = setting.AutoSwitchOff,
                    IncludeChairman = setting.IncludeChairman,
                    CanGoNegative = setting.CanGoNegative,
                    SpeechTimeUsed = setting.SpeechTimeUsed,
                    ResetAfterTurnOff = setting.ResetAfterTurnOff,
                    CountDown = setting.CountDown,
                    IsRunning = setting.IsRunning,
                    TotalSpeechTimeUsed = setting.TotalSpeechTimeUsed,
                    HasBeenDisabled = setting.HasBeenDisabled,
                    IsDifferent = setting.IsDifferent
                };
            }
            else
            {
                this.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings();
            }
            this.PropertyChanged -= VotingTemplate_PropertyChanged;
            this.PropertyChanged += VotingTemplate_PropertyChanged;
        }

        public VotingTemplate(VotingAgendaItem item)
        {
            this.Title = string.IsNullOrEmpty(item.Title) ? item.SequenceString : item.Title;
            this.Title += "_Template";
            this.NrOfVotingOption = item.NrOfVotingOption;
            this.SeeIndividualVoteResultOption = item.SeeIndividualVoteResultOption;
            this.SeeOverallVoteResultOption = item.SeeOverallVoteResultOption;
            this.AllocateAbstainOption = item.AllocateAbstainOption;
            this.IsOperatorIndicate = item.IsOperatorIndicate;
            this.IsSignageIndicate = item.IsSignageIndicate;
            this.VotePanelIndicateChoice = item.VotePanelIndicateChoice;
            if (item.IsCorrection != null)
            {
                this.IsCorrection = (bool)item.IsCorrection;
            }
            if (item.IsOutcomeEnable != null)
            {
                this.IsOutcomeEnable = (bool)item.IsOutcomeEnable;
            }

            this.WithBadge = item.WithBadge;
            this.BadgeOption = item.BadgeOption;
            this.IsQuorumEnable = item.IsQuorumEnable;
            this.IsQuorumAbsolute = item.IsQuorumAbsolute;
            this.QuorumValue = item.QuorumValue;
            this.QuorumDeterminedBy = item.QuorumDeterminedBy;
            this.IsMajorityEnable = item.IsMajorityEnable;
            this.IsMajorityAbsolute = item.IsMajorityAbsolute;
            this.MajorityValue = item.MajorityValue;
            this.HungVoteSetting = item.HungVoteSetting;
            this.PassMsg = item.PassMsg;
            this.FailMsg = item.FailMsg;
            this.HungMsg = item.HungMsg;
            this.QuorumFailedMsg = item.QuorumFailedMsg;
            this.IsEnableQuorumMsg = item.IsEnableQuorumMsg;


            this.MajorityOption = item.MajorityOption ?? 2;
            this.AllocateAbstainVoteIndex = item.AllocateAbstainVoteIndex;
            this.IsVotingChoiceNumber = item.IsVotingChoiceNumber;
            this.IsPrint = item.IsPrint;
            this.IsVotingWithPin = item.IsVotingWithPin;
            this.IsMajorityAchievedDetailsEnabled = item.IsMajorityAchievedDetailsEnabled;
            this.IsIncludingVotingWeight = item.IsIncludingVotingWeight;
            this.IsUnanimous = item.IsUnanimous;
            this.IsMultipleSelectionEnabled = item.IsMultipleSelectionEnabled;
            this.MultipleSelectionNumber = item.MultipleSelectionNumber;
            this.IsReLoginBeforeVote = item.IsReLoginBeforeVote;

            if (item.VotingOptions != null)
            {
                this.VotingOptions = new ObservableCollection<VotingOption>();
                foreach (VotingOption option in item.VotingOptions)
                {
                    VotingOption votingOption = new VotingOption
                    {
                        Name = option.Name,
                        Description = option.Description,
                        OptionChoice = option.OptionChoice,
                        IsAbstain = option.IsAbstain,
                        Index = option.Index,
                        LedColor = option.LedColor,
                        MajorityAchievedDetail = option.MajorityAchievedDetail
                    };

                    this.VotingOptions.Add(votingOption);
                }
            }
            else
            {
                this.VotingOptions = new ObservableCollection<VotingOption>();
            }
            this.UpdateOptionChooseDesc();

            if (this.AllocateAbstainVoteIndex != null)
            {
                if (this.AllocateAbstainOption == 3)
                {
                    this.SelectedVotingOption =
                        this.VotingOptions.SingleOrDefault(y => y.Index == this.AllocateAbstainVoteIndex);
                }
            }

            if (item.VotingAgendaTimeSetting != null)
            {
                var setting = item.VotingAgendaTimeSetting;
                this.VotingAgendaTimeSetting = new VotingAgendaTimeSettings
                {
                    IsEnabled = setting.IsEnabled,
                    SpeechTime = setting.SpeechTime,
                    WarningTime = setting.WarningTime,
                    AutoSwitchOff = setting.AutoSwitchOff,
                    IncludeChairman = setting.IncludeChairman,
                    CanGoNegative = setting.CanGoNegative,
                    SpeechTimeUsed = setting.SpeechTimeUsed,
                    ResetAfterTurnOff = setting.ResetAfterTurnOff,
                    CountDown = setting.CountDown,
                    IsRunning = setting.IsRunning,
                    TotalSpeechTimeUsed = setting.TotalSpeechTimeUsed,
                    HasBeenDisabled = setting.HasBeenDisabled,
                    IsDifferent = setting.IsDifferent
                };
            }
            else
            {
                this.VotingAgendaTimeSetting = new VotingAgendaTimeSettings();
            }

            if (item.AgendaItemSpeechTimeSettings != null)
            {
                var setting = item.AgendaItemSpeechTimeSettings;
                this.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings
                {
                    IsEnabled = setting.IsEnabled,
                    SpeechTime = setting.SpeechTime,
                    WarningTime = setting.WarningTime,
                    AutoSwitchOff = setting.AutoSwitchOff,
                    IncludeChairman = setting.IncludeChairman,
                    CanGoNegative = setting.CanGoNegative,
                    SpeechTimeUsed = setting.SpeechTimeUsed,
                    ResetAfterTurnOff = setting.ResetAfterTurnOff,
                    CountDown = setting.CountDown,
                    IsRunning = setting.IsRunning,
                    TotalSpeechTimeUsed = setting.TotalSpeechTimeUsed,
                    HasBeenDisabled = setting.HasBeenDisabled,
                    IsDifferent = setting.IsDifferent
                };
            }
            else
            {
                this.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings();
            }
            this.PropertyChanged -= VotingTemplate_PropertyChanged;
            this.PropertyChanged += VotingTemplate_PropertyChanged;
        }

        /// <remarks/>
        [System.Runtime.Serialization.OnDeserialized]
        public void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            try
            {
                if (this.AllocateAbstainVoteIndex != null)
                {
                    this.SelectedVotingOption = this.VotingOptions.SingleOrDefault(y => y.Index == this.AllocateAbstainVoteIndex);
                }
                if (IsPrint == null)
                {
                    IsPrint = false;
                }
                if (MajorityOption == null)
                {
                    MajorityOption = 2;
                }
                IsEnableQuorumMsg = IsEnableQuorumMsg ?? false;
                this.QuorumFailedMsg = this.QuorumFailedMsg ?? "Quorum not OK - voting postponed";

                this.PropertyChanged -= VotingTemplate_PropertyChanged;
                this.PropertyChanged += VotingTemplate_PropertyChanged;
                this.UpdateOptionChooseDesc();
            }
            catch (Exception)
            {
            }
        }

        void VotingTemplate_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            //though the combobox is binded the both together when you change one the other doesn't change
            // this is a hack the comboboc will always show the correct answer
            if (e.PropertyName.Equals("IsMajorityAbsolute"))
            {
                if (IsMajorityAbsolute.GetValueOrDefault())
                {
                    MajorityOption = 2;
                }
            }
        }

        public void VotingOptionChanged()
        {
            this.RaisePropertyChanged("VotingOptions");
        }

        private VotingOption _SelectedVotingOption;
        public VotingOption SelectedVotingOption
        {
            get
            {
                return _SelectedVotingOption;
            }
            set
            {
                if (_SelectedVotingOption != null && _SelectedVotingOption.Equals(value))
                {
                    return;
                }
                _SelectedVotingOption = value;
                if (value != null)
                {
                    this.AllocateAbstainVoteIndex = value.Index;
                }
                this.RaisePropertyChanged("SelectedVotingOption");
            }
        }

        public void UpdateOptionChooseDesc()
        {
            try
            {
                this._choiceDescriptions = VotingOptionFactory.GetAvailableOptionDescs((int)this.NrOfVotingOption);
                this._votingLedColors = VotingOptionFactory.GetAvailableLedColors((int)this.NrOfVotingOption);

                foreach (var option in this.VotingOptions)
                {
                    option.VotingChoiceDesc =
                        this._choiceDescriptions.FirstOrDefault(x => x.OptionIndex == option.OptionChoice);
                }
                if (this._beingModifiedOption != null)
                {
                    this._beingModifiedOption.VotingChoiceDesc = _choiceDescriptions.FirstOrDefault(x => x.OptionIndex == this._beingModifiedOption.VotingChoiceDesc.OptionIndex);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("============================>" + e.Message);
            }
        }

        public void ChangeIncludeVotingWeight(bool value)
        {
            this.IsIncludingVotingWeight = value;
    }

        [System.Runtime.Serialization.OptionalField()]
        private ObjectState CoCoSEditStateField;
        [System.Runtime.Serialization.OptionalField()]
        private int IdField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<int> NrOfVotingOptionField;
        [System.Runtime.Serialization.OptionalField()]
        private bool IsCorrectionField;
        [System.Runtime.Serialization.OptionalField()]
        private bool IsOutcomeEnableField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<bool> WithBadgeField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<bool> IsQuorumEnableField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<bool> IsQuorumAbsoluteField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<decimal> QuorumValueField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<int> QuorumDeterminedByField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<bool> IsMajorityEnableField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<bool> IsMajorityAbsoluteField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<decimal> MajorityValueField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<int> HungVoteSettingField;
        [System.Runtime.Serialization.OptionalField()]
        private string TitleField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<int> BadgeOptionField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<int> SeeIndividualVoteResultOptionField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<int> SeeOverallVoteResultOptionField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<bool> IsOperatorIndicateField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<bool> IsSignageIndicateField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<int> VotePanelIndicateChoiceField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<int> AllocateAbstainOptionField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<int> AllocateAbstainVoteIndexField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<bool> IsVotingChoiceNumberField;
        [System.Runtime.Serialization.OptionalField()]
        private string PassMsgField;
        [System.Runtime.Serialization.OptionalField()]
        private string HungMsgField;
        [System.Runtime.Serialization.OptionalField()]
        private string FailMsgField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<bool> IsPrintField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<bool> IsEnableQuorumMsgField;
        [System.Runtime.Serialization.OptionalField()]
        private string QuorumFailedMsgField;
        [System.Runtime.Serialization.OptionalField()]
        private Nullable<int> MajorityOptionField;
        [System.Runtime.Serialization.OptionalField()]
        private bool IsVotingWithPinField;
        [System.Runtime.Serialization.OptionalField()]
        private bool IsMajorityAchievedDetailsEnabledField;
        [System.Runtime.Serialization.OptionalField()]
        private bool IsIncludingVotingWeightField;
        [System.Runtime.Serialization.OptionalField()]
        private bool IsUnanimousField;
        [System.Runtime.Serialization.OptionalField()]
        private bool IsMultipleSelectionEnabledField;
        [System.Runtime.Serialization.OptionalField()]
        private int MultipleSelectionNumberField;
        [System.Runtime.Serialization.OptionalField()]
        private bool IsDefaultField;
        [System.Runtime.Serialization.OptionalField()]
        private bool IsReLoginBeforeVoteField;
        [System.Runtime.Serialization.OptionalField()]
        private ObservableCollection<VotingOption> VotingOptionsField;
        [System.Runtime.Serialization.OptionalField()]
        private VotingAgendaTimeSettings VotingAgendaTimeSettingField;
        [System.Runtime.Serialization.OptionalField()]
        private AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettingsField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectState CoCoSEditState
        {
            get
            {
                return this.CoCoSEditStateField;
            }
            set
            {
                if ((this.CoCoSEditStateField.Equals(value) != true))
                {
                    this.CoCoSEditStateField = value;
                    this.RaisePropertyChanged("CoCoSEditState");
                }
            }
        }


        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }


        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<int> NrOfVotingOption
        {
            get
            {
                return this.NrOfVotingOptionField;
            }
            set
            {
                if ((this.NrOfVotingOptionField.Equals(value) != true))
                {
                    this.NrOfVotingOptionField = value;
                    this.RaisePropertyChanged("NrOfVotingOption");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public bool IsCorrection
        {
            get
            {
                return this.IsCorrectionField;
            }
            set
            {
                if ((this.IsCorrectionField.Equals(value) != true))
                {
                    this.IsCorrectionField = value;
                    this.RaisePropertyChanged("IsCorrection");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public bool IsOutcomeEnable
        {
            get
            {
                return this.IsOutcomeEnableField;
            }
            set
            {
                if ((this.IsOutcomeEnableField.Equals(value) != true))
                {
                    this.IsOutcomeEnableField = value;
                    this.RaisePropertyChanged("IsOutcomeEnable");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public Nullable<bool> WithBadge
        {
            get
            {
                return this.WithBadgeField;
            }
            set
            {
                if ((this.WithBadgeField.Equals(value) != true))
                {
                    this.WithBadgeField = value;
                    this.RaisePropertyChanged("WithBadge");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public Nullable<bool> IsQuorumEnable
        {
            get
            {
                return this.IsQuorumEnableField;
            }
            set
            {
                if ((this.IsQuorumEnableField.Equals(value) != true))
                {
                    this.IsQuorumEnableField = value;
                    this.RaisePropertyChanged("IsQuorumEnable");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public Nullable<bool> IsQuorumAbsolute
        {
            get
            {
                return this.IsQuorumAbsoluteField;
            }
            set
            {
                if ((this.IsQuorumAbsoluteField.Equals(value) != true))
                {
                    this.IsQuorumAbsoluteField = value;
                    this.RaisePropertyChanged("IsQuorumAbsolute");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public Nullable<decimal> QuorumValue
        {
            get
            {
                return this.QuorumValueField;
            }
            set
            {
                if ((this.QuorumValueField.Equals(value) != true))
                {
                    this.QuorumValueField = value;
                    this.RaisePropertyChanged("QuorumValue");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public Nullable<int> QuorumDeterminedBy
        {
            get
            {
                return this.QuorumDeterminedByField;
            }
            set
            {
                if ((this.QuorumDeterminedByField.Equals(value) != true))
                {
                    this.QuorumDeterminedByField = value;
                    this.RaisePropertyChanged("QuorumDeterminedBy");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public Nullable<bool> IsMajorityEnable
        {
            get
            {
                return this.IsMajorityEnableField;
            }
            set
            {
                if ((this.IsMajorityEnableField.Equals(value) != true))
                {
                    this.IsMajorityEnableField = value;
                    this.RaisePropertyChanged("IsMajorityEnable");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public Nullable<bool> IsMajorityAbsolute
        {
            get
            {
                return this.IsMajorityAbsoluteField;
            }
            set
            {
                if ((this.IsMajorityAbsoluteField.Equals(value) != true))
                {
                    this.IsMajorityAbsoluteField = value;
                    this.RaisePropertyChanged("IsMajorityAbsolute");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public Nullable<decimal> MajorityValue
        {
            get
            {
                return this.MajorityValueField;
            }
            set
            {
                if ((this.MajorityValueField.Equals(value) != true))
                {
                    this.MajorityValueField = value;
                    this.RaisePropertyChanged("MajorityValue");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
        public Nullable<int> HungVoteSetting
        {
            get
            {
                return this.HungVoteSettingField;
            }
            set
            {
                if ((this.HungVoteSettingField.Equals(value) != true))
                {
                    this.HungVoteSettingField = value;
                    this.RaisePropertyChanged("HungVoteSetting");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 14)]
        public string Title
        {
            get
            {
                return this.TitleField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TitleField, value) != true))
                {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 15)]
        public Nullable<int> BadgeOption
        {
            get
            {
                return this.BadgeOptionField;
            }
            set
            {
                if ((this.BadgeOptionField.Equals(value) != true))
                {
                    this.BadgeOptionField = value;
                    this.RaisePropertyChanged("BadgeOption");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 16)]
        public Nullable<int> SeeIndividualVoteResultOption
        {
            get
            {
                return this.SeeIndividualVoteResultOptionField;
            }
            set
            {
                if ((this.SeeIndividualVoteResultOptionField.Equals(value) != true))
                {
                    this.SeeIndividualVoteResultOptionField = value;
                    this.RaisePropertyChanged("SeeIndividualVoteResultOption");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 17)]
        public Nullable<int> SeeOverallVoteResultOption
        {
            get
            {
                return this.SeeOverallVoteResultOptionField;
            }
            set
            {
                if ((this.SeeOverallVoteResultOptionField.Equals(value) != true))
                {
                    this.SeeOverallVoteResultOptionField = value;
                    this.RaisePropertyChanged("SeeOverallVoteResultOption");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 18)]
        public Nullable<bool> IsOperatorIndicate
        {
            get
            {
                return this.IsOperatorIndicateField;
            }
            set
            {
                if ((this.IsOperatorIndicateField.Equals(value) != true))
                {
                    this.IsOperatorIndicateField = value;
                    this.RaisePropertyChanged("IsOperatorIndicate");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 19)]
        public Nullable<bool> IsSignageIndicate
        {
            get
            {
                return this.IsSignageIndicateField;
            }
            set
            {
                if ((this.IsSignageIndicateField.Equals(value) != true))
                {
                    this.IsSignageIndicateField = value;
                    this.RaisePropertyChanged("IsSignageIndicate");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 20)]
        public Nullable<int> VotePanelIndicateChoice
        {
            get
            {
                return this.VotePanelIndicateChoiceField;
            }
            set
            {
                if ((this.VotePanelIndicateChoiceField.Equals(value) != true))
                {
                    this.VotePanelIndicateChoiceField = value;
                    this.RaisePropertyChanged("VotePanelIndicateChoice");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 21)]
        public Nullable<int> AllocateAbstainOption
        {
            get
            {
                return this.AllocateAbstainOptionField;
            }
            set
            {
                if ((this.AllocateAbstainOptionField.Equals(value) != true))
                {
                    this.AllocateAbstainOptionField = value;
                    this.RaisePropertyChanged("AllocateAbstainOption");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 22)]
        public Nullable<int> AllocateAbstainVoteIndex
        {
            get
            {
                return this.AllocateAbstainVoteIndexField;
            }
            set
            {
                if ((this.AllocateAbstainVoteIndexField.Equals(value) != true))
                {
                    this.AllocateAbstainVoteIndexField = value;
                    this.RaisePropertyChanged("AllocateAbstainVoteIndex");
                }
            }
        }
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 23)]
        public Nullable<bool> IsVotingChoiceNumber
        {
            get
            {
                return this.IsVotingChoiceNumberField;
            }
            set
            {
                if ((this.IsVotingChoiceNumberField.Equals(value) != true))
                {
                    this.IsVotingChoiceNumberField = value;
                    this.RaisePropertyChanged("IsVotingChoiceNumber");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 24)]
        public string PassMsg
        {
            get
            {
                return this.PassMsgField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PassMsgField, value) != true))
                {
                    this.PassMsgField = value;
                    this.RaisePropertyChanged("PassMsg");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 25)]
        public string HungMsg
        {
            get
            {
                return this.HungMsgField;
            }
            set
            {
                if ((object.ReferenceEquals(this.HungMsgField, value) != true))
                {
                    this.HungMsgField = value;
                    this.RaisePropertyChanged("HungMsg");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 26)]
        public string FailMsg
        {
            get
            {
                return this.FailMsgField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FailMsgField, value) != true))
                {
                    this.FailMsgField = value;
                    this.RaisePropertyChanged("FailMsg");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 27)]
        public Nullable<bool> IsPrint
        {
            get
            {
                return this.IsPrintField;
            }
            set
            {
                if ((this.IsPrintField.Equals(value) != true))
                {
                    this.IsPrintField = value;
                    this.RaisePropertyChanged("IsPrint");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 28)]
        public Nullable<bool> IsEnableQuorumMsg
        {
            get
            {
                return this.IsEnableQuorumMsgField;
            }
            set
            {
                if ((this.IsEnableQuorumMsgField.Equals(value) != true))
                {
                    this.IsEnableQuorumMsgField = value;
                    this.RaisePropertyChanged("IsEnableQuorumMsg");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 29)]
        public string QuorumFailedMsg
        {
            get
            {
                return this.QuorumFailedMsgField;
            }
            set
            {
                if ((object.ReferenceEquals(this.QuorumFailedMsgField, value) != true))
                {
                    this.QuorumFailedMsgField = value;
                    this.RaisePropertyChanged("QuorumFailedMsg");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 30)]
        public Nullable<int> MajorityOption
        {
            get
            {
                return this.MajorityOptionField;
            }
            set
            {
                if ((this.MajorityOptionField.Equals(value) != true))
                {
                    this.MajorityOptionField = value;
                    this.RaisePropertyChanged("MajorityOption");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 31)]
        public bool IsVotingWithPin
        {
            get
            {
                return this.IsVotingWithPinField;
            }
            set
            {
                if ((this.IsVotingWithPinField.Equals(value) != true))
                {
                    this.IsVotingWithPinField = value;
                    this.RaisePropertyChanged("IsVotingWithPin");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 32)]
        public bool IsMajorityAchievedDetailsEnabled
        {
            get
            {
                return this.IsMajorityAchievedDetailsEnabledField;
            }
            set
            {
                if ((this.IsMajorityAchievedDetailsEnabledField.Equals(value) != true))
                {
                    this.IsMajorityAchievedDetailsEnabledField = value;
                    this.RaisePropertyChanged("IsMajorityAchievedDetailsEnabled");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 33)]
        public bool IsIncludingVotingWeight
        {
            get
            {
                return IsIncludingVotingWeightField;
            }
            set
            {
                if ((IsIncludingVotingWeightField.Equals(value) != true))
                {
                    IsIncludingVotingWeightField = value;
                    this.RaisePropertyChanged("IsIncludingVotingWeight");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 34)]
        public bool IsUnanimous
        {
            get
            {
                return this.IsUnanimousField;
            }
            set
            {
                if ((this.IsUnanimousField.Equals(value) != true))
                {
                    this.IsUnanimousField = value;
                    this.RaisePropertyChanged("IsUnanimous");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 35)]
        public bool IsMultipleSelectionEnabled
        {
            get
            {
                return this.IsMultipleSelectionEnabledField;
            }
            set
            {
                if ((this.IsMultipleSelectionEnabledField.Equals(value) != true))
                {
                    this.IsMultipleSelectionEnabledField = value;
                    this.RaisePropertyChanged("IsMultipleSelectionEnabled");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 36)]
        public int MultipleSelectionNumber
        {
            get
            {
                return this.MultipleSelectionNumberField;
            }
            set
            {
                if ((this.MultipleSelectionNumberField.Equals(value) != true))
                {
                    this.MultipleSelectionNumberField = value;
                    this.RaisePropertyChanged("MultipleSelectionNumber");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 37)]
        public bool IsDefault
        {
            get
            {
                return this.IsDefaultField;
            }
            set
            {
                if ((this.IsDefaultField.Equals(value) != true))
                {
                    this.IsDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 38)]
        public bool IsReLoginBeforeVote
        {
            get
            {
                return this.IsReLoginBeforeVoteField;
            }
            set
            {
                if ((this.IsReLoginBeforeVoteField.Equals(value) != true))
                {
                    this.IsReLoginBeforeVoteField = value;
                    this.RaisePropertyChanged("IsReLoginBeforeVote");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 39)]
        public ObservableCollection<VotingOption> VotingOptions
        {
            get
            {
                return this.VotingOptionsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.VotingOptionsField, value) != true))
                {
                    this.VotingOptionsField = value;
                    this.RaisePropertyChanged("VotingOptions");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 40)]
        public VotingAgendaTimeSettings VotingAgendaTimeSetting
        {
            get
            {
                return this.VotingAgendaTimeSettingField;
            }
            set
            {
                if ((object.ReferenceEquals(this.VotingAgendaTimeSettingField, value) != true))
                {
                    this.VotingAgendaTimeSettingField = value;
                    this.RaisePropertyChanged("VotingAgendaTimeSetting");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 41)]
        public AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettings
        {
            get
            {
                return this.AgendaItemSpeechTimeSettingsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AgendaItemSpeechTimeSettingsField, value) != true))
                {
                    this.AgendaItemSpeechTimeSettingsField = value;
                    this.RaisePropertyChanged("AgendaItemSpeechTimeSettings");
                }
            }
        }
    }
}
