/*
 * Stores a reusable voting setup as an Entity Framework EntityObject. It holds scalar columns for
 * quorum, majority, display and message settings, a collection of VotingOption rows, and optional
 * links to a voting time-settings entity and an agenda-item speech-time settings entity. Scalar
 * setters report to the change tracker. Navigation properties read and write through the
 * relationship manager instead of fields. CreateNewDefault builds a detached template from a title
 * and option count and then derives IsVotingChoiceNumber. Update overwrites settings from another
 * template and adds copies of its options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// A stored set of voting settings and options from which voting agenda items are made.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="VotingTemplate")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class VotingTemplate : EntityObject, ICoCoSEntityState, INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new VotingTemplate object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="isCorrection">Initial value of the IsCorrection property.</param>
        /// <param name="isOutcomeEnable">Initial value of the IsOutcomeEnable property.</param>
        /// <param name="isVotingWithPin">Initial value of the IsVotingWithPin property.</param>
        /// <param name="isMajorityAchievedDetailsEnabled">Initial value of the IsMajorityAchievedDetailsEnabled property.</param>
        /// <param name="isIncludingVotingWeight">Initial value of the IsIncludingVotingWeight property.</param>
        /// <param name="isUnanimous">Initial value of the IsUnanimous property.</param>
        /// <param name="isMultipleSelectionEnabled">Initial value of the IsMultipleSelectionEnabled property.</param>
        /// <param name="multipleSelectionNumber">Initial value of the MultipleSelectionNumber property.</param>
        /// <param name="isDefault">Initial value of the IsDefault property.</param>
        /// <param name="isReLoginBeforeVote">Initial value of the IsReLoginBeforeVote property.</param>
        public static VotingTemplate CreateVotingTemplate(int id, bool isCorrection, bool isOutcomeEnable, bool isVotingWithPin, bool isMajorityAchievedDetailsEnabled, bool isIncludingVotingWeight, bool isUnanimous, bool isMultipleSelectionEnabled, int multipleSelectionNumber, bool isDefault, bool isReLoginBeforeVote)
        {
            // Only the non-nullable columns are parameters. Every nullable setting, such as
            // NrOfVotingOption, QuorumValue or Title, stays null until set separately, and
            // VotingOptions stays empty.
            VotingTemplate votingTemplate = new VotingTemplate();
            votingTemplate.Id = id;
            votingTemplate.IsCorrection = isCorrection;
            votingTemplate.IsOutcomeEnable = isOutcomeEnable;
            votingTemplate.IsVotingWithPin = isVotingWithPin;
            votingTemplate.IsMajorityAchievedDetailsEnabled = isMajorityAchievedDetailsEnabled;
            votingTemplate.IsIncludingVotingWeight = isIncludingVotingWeight;
            votingTemplate.IsUnanimous = isUnanimous;
            votingTemplate.IsMultipleSelectionEnabled = isMultipleSelectionEnabled;
            votingTemplate.MultipleSelectionNumber = multipleSelectionNumber;
            votingTemplate.IsDefault = isDefault;
            votingTemplate.IsReLoginBeforeVote = isReLoginBeforeVote;
            return votingTemplate;
        }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The handler is read into a local once, so an unsubscribe on another thread after the
            // null check cannot leave a null delegate to invoke.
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
                // Id is the entity key, and Object Services refuses key changes on an attached
                // entity in ReportPropertyChanging. Skipping equal values means assigning the
                // current key, as the factory does with 0 on a new object, never reaches that
                // path.
                if (_Id != value)
                {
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
        public Nullable<int> NrOfVotingOption
        {
            get
            {
                return _NrOfVotingOption;
            }
            set
            {
                // The setter does not tie this count to the number of entries in VotingOptions.
                // CreateNewDefault sets both from the same argument, and UpdateIsChoiceNumber
                // reads only this value, not the collection.
                this.ReportPropertyChanging("NrOfVotingOption");
                _NrOfVotingOption = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("NrOfVotingOption");
            }
        }
        private Nullable<int> _NrOfVotingOption;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 4)]
        public bool IsCorrection
        {
            get
            {
                return _IsCorrection;
            }
            set
            {
                // Non-key setters carry no equality check, so each assignment, even of an
                // unchanged value, tells the tracker that the property changed. This includes
                // every field that Update copies.
                this.ReportPropertyChanging("IsCorrection");
                _IsCorrection = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsCorrection");
            }
        }
        private bool _IsCorrection;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 5)]
        public bool IsOutcomeEnable
        {
            get
            {
                return _IsOutcomeEnable;
            }
            set
            {
                this.ReportPropertyChanging("IsOutcomeEnable");
                _IsOutcomeEnable = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsOutcomeEnable");
            }
        }
        private bool _IsOutcomeEnable;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 6)]
        public Nullable<bool> WithBadge
        {
            get
            {
                return _WithBadge;
            }
            set
            {
                this.ReportPropertyChanging("WithBadge");
                // A Nullable<bool> has three states: true, false and null for unset. Code that
                // tests it must decide what null means, since in C# null == true is false and null
                // == false is false as well.
                _WithBadge = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("WithBadge");
            }
        }
        private Nullable<bool> _WithBadge;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 7)]
        public Nullable<bool> IsQuorumEnable
        {
            get
            {
                return _IsQuorumEnable;
            }
            set
            {
                this.ReportPropertyChanging("IsQuorumEnable");
                // Nullable, so a template from CreateNewDefault or the factory has this flag null
                // rather than false, even though CreateNewDefault sets QuorumValue to 0.0m.
                _IsQuorumEnable = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsQuorumEnable");
            }
        }
        private Nullable<bool> _IsQuorumEnable;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 8)]
        public Nullable<bool> IsQuorumAbsolute
        {
            get
            {
                return _IsQuorumAbsolute;
            }
            set
            {
                this.ReportPropertyChanging("IsQuorumAbsolute");
                // Stored independently of QuorumValue. Nothing here requires a value to exist when
                // this flag is true.
                _IsQuorumAbsolute = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsQuorumAbsolute");
            }
        }
        private Nullable<bool> _IsQuorumAbsolute;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 9)]
        public Nullable<decimal> QuorumValue
        {
            get
            {
                return _QuorumValue;
            }
            set
            {
                this.ReportPropertyChanging("QuorumValue");
                // CreateNewDefault starts this at 0.0m rather than null, while the factory method
                // leaves it null. No range check is made here.
                _QuorumValue = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("QuorumValue");
            }
        }
        private Nullable<decimal> _QuorumValue;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 10)]
        public Nullable<int> QuorumDeterminedBy
        {
            get
            {
                return _QuorumDeterminedBy;
            }
            set
            {
                this.ReportPropertyChanging("QuorumDeterminedBy");
                // Kept as a raw nullable integer. SetValidValue on an int? returns it unchanged,
                // so any number, including a negative one, is accepted.
                _QuorumDeterminedBy = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("QuorumDeterminedBy");
            }
        }
        private Nullable<int> _QuorumDeterminedBy;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 11)]
        public Nullable<bool> IsMajorityEnable
        {
            get
            {
                return _IsMajorityEnable;
            }
            set
            {
                this.ReportPropertyChanging("IsMajorityEnable");
                // The majority settings mirror the quorum ones: this flag, IsMajorityAbsolute,
                // MajorityValue and MajorityOption are separate columns, and Update copies each on
                // its own.
                _IsMajorityEnable = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsMajorityEnable");
            }
        }
        private Nullable<bool> _IsMajorityEnable;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 12)]
        public Nullable<bool> IsMajorityAbsolute
        {
            get
            {
                return _IsMajorityAbsolute;
            }
            set
            {
                this.ReportPropertyChanging("IsMajorityAbsolute");
                _IsMajorityAbsolute = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsMajorityAbsolute");
            }
        }
        private Nullable<bool> _IsMajorityAbsolute;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 13)]
        public Nullable<decimal> MajorityValue
        {
            get
            {
                return _MajorityValue;
            }
            set
            {
                this.ReportPropertyChanging("MajorityValue");
                // No range check is made here. CreateNewDefault stores 0.0m as the starting value.
                _MajorityValue = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MajorityValue");
            }
        }
        private Nullable<decimal> _MajorityValue;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 14)]
        public Nullable<int> HungVoteSetting
        {
            get
            {
                return _HungVoteSetting;
            }
            set
            {
                this.ReportPropertyChanging("HungVoteSetting");
                // A nullable integer code with no range check. Update copies it unchanged from the
                // source template.
                _HungVoteSetting = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("HungVoteSetting");
            }
        }
        private Nullable<int> _HungVoteSetting;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 15)]
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                this.ReportPropertyChanging("Title");
                // SetValidValue with true accepts null because the column is nullable. With false,
                // a null title would throw a ConstraintException, so this argument has to stay in
                // step with IsNullable on the attribute.
                _Title = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Title");
            }
        }
        private string _Title;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 16)]
        public Nullable<int> BadgeOption
        {
            get
            {
                return _BadgeOption;
            }
            set
            {
                this.ReportPropertyChanging("BadgeOption");
                // Stored independently of WithBadge. Setting one does not change the other.
                _BadgeOption = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BadgeOption");
            }
        }
        private Nullable<int> _BadgeOption;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 17)]
        public Nullable<int> SeeIndividualVoteResultOption
        {
            get
            {
                return _SeeIndividualVoteResultOption;
            }
            set
            {
                this.ReportPropertyChanging("SeeIndividualVoteResultOption");
                // Left null by both the factory and CreateNewDefault. Only an explicit assignment
                // or Update gives it a value.
                _SeeIndividualVoteResultOption = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SeeIndividualVoteResultOption");
            }
        }
        private Nullable<int> _SeeIndividualVoteResultOption;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 18)]
        public Nullable<int> SeeOverallVoteResultOption
        {
            get
            {
                return _SeeOverallVoteResultOption;
            }
            set
            {
                this.ReportPropertyChanging("SeeOverallVoteResultOption");
                // This is data member 18, right after SeeIndividualVoteResultOption at 17. The
                // Order numbers, not declaration order, decide where each element appears in
                // serialized data, so renumbering changes the contract for existing consumers.
                _SeeOverallVoteResultOption = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SeeOverallVoteResultOption");
            }
        }
        private Nullable<int> _SeeOverallVoteResultOption;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 19)]
        public Nullable<bool> IsOperatorIndicate
        {
            get
            {
                return _IsOperatorIndicate;
            }
            set
            {
                this.ReportPropertyChanging("IsOperatorIndicate");
                _IsOperatorIndicate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsOperatorIndicate");
            }
        }
        private Nullable<bool> _IsOperatorIndicate;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 20)]
        public Nullable<bool> IsSignageIndicate
        {
            get
            {
                return _IsSignageIndicate;
            }
            set
            {
                this.ReportPropertyChanging("IsSignageIndicate");
                _IsSignageIndicate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsSignageIndicate");
            }
        }
        private Nullable<bool> _IsSignageIndicate;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 21)]
        public Nullable<int> VotePanelIndicateChoice
        {
            get
            {
                return _VotePanelIndicateChoice;
            }
            set
            {
                this.ReportPropertyChanging("VotePanelIndicateChoice");
                _VotePanelIndicateChoice = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("VotePanelIndicateChoice");
            }
        }
        private Nullable<int> _VotePanelIndicateChoice;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 22)]
        public Nullable<int> AllocateAbstainOption
        {
            get
            {
                return _AllocateAbstainOption;
            }
            set
            {
                this.ReportPropertyChanging("AllocateAbstainOption");
                // Together with AllocateAbstainVoteIndex, this forms a pair that the class stores
                // but never cross-checks.
                _AllocateAbstainOption = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AllocateAbstainOption");
            }
        }
        private Nullable<int> _AllocateAbstainOption;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 23)]
        public Nullable<int> AllocateAbstainVoteIndex
        {
            get
            {
                return _AllocateAbstainVoteIndex;
            }
            set
            {
                this.ReportPropertyChanging("AllocateAbstainVoteIndex");
                // No range check is made here. In particular, it is not validated against the
                // number of entries in VotingOptions.
                _AllocateAbstainVoteIndex = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AllocateAbstainVoteIndex");
            }
        }
        private Nullable<int> _AllocateAbstainVoteIndex;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 24)]
        public Nullable<bool> IsVotingChoiceNumber
        {
            get
            {
                return _IsVotingChoiceNumber;
            }
            set
            {
                this.ReportPropertyChanging("IsVotingChoiceNumber");
                // Normally derived by UpdateIsChoiceNumber, but this setter accepts any value,
                // including null.
                _IsVotingChoiceNumber = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsVotingChoiceNumber");
            }
        }
        private Nullable<bool> _IsVotingChoiceNumber;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 25)]
        public string PassMsg
        {
            get
            {
                return _PassMsg;
            }
            set
            {
                this.ReportPropertyChanging("PassMsg");
                // PassMsg, HungMsg and FailMsg use the same nullable-string validation as Title,
                // so null is an accepted value for each.
                _PassMsg = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("PassMsg");
            }
        }
        private string _PassMsg;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 26)]
        public string HungMsg
        {
            get
            {
                return _HungMsg;
            }
            set
            {
                this.ReportPropertyChanging("HungMsg");
                _HungMsg = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("HungMsg");
            }
        }
        private string _HungMsg;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 27)]
        public string FailMsg
        {
            get
            {
                return _FailMsg;
            }
            set
            {
                this.ReportPropertyChanging("FailMsg");
                _FailMsg = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("FailMsg");
            }
        }
        private string _FailMsg;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 28)]
        public Nullable<bool> IsPrint
        {
            get
            {
                return _IsPrint;
            }
            set
            {
                this.ReportPropertyChanging("IsPrint");
                _IsPrint = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsPrint");
            }
        }
        private Nullable<bool> _IsPrint;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 29)]
        public Nullable<bool> IsEnableQuorumMsg
        {
            get
            {
                return _IsEnableQuorumMsg;
            }
            set
            {
                this.ReportPropertyChanging("IsEnableQuorumMsg");
                _IsEnableQuorumMsg = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsEnableQuorumMsg");
            }
        }
        private Nullable<bool> _IsEnableQuorumMsg;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 30)]
        public string QuorumFailedMsg
        {
            get
            {
                return _QuorumFailedMsg;
            }
            set
            {
                this.ReportPropertyChanging("QuorumFailedMsg");
                // Stored independently of IsEnableQuorumMsg. Nothing in this class clears the text
                // when that flag is false or null.
                _QuorumFailedMsg = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("QuorumFailedMsg");
            }
        }
        private string _QuorumFailedMsg;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order = 31)]
        public Nullable<int> MajorityOption
        {
            get
            {
                return _MajorityOption;
            }
            set
            {
                this.ReportPropertyChanging("MajorityOption");
                // This is data member 31, placed after the message strings rather than beside the
                // other majority settings. The serialized sequence follows the Order numbers, not
                // this position in the file.
                _MajorityOption = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MajorityOption");
            }
        }
        private Nullable<int> _MajorityOption;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 32)]
        public bool IsVotingWithPin
        {
            get
            {
                return _IsVotingWithPin;
            }
            set
            {
                this.ReportPropertyChanging("IsVotingWithPin");
                // Orders 32 to 39 are all non-nullable columns. On a new template they start at
                // false, or at 0 for MultipleSelectionNumber, never null.
                _IsVotingWithPin = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsVotingWithPin");
            }
        }
        private bool _IsVotingWithPin;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 33)]
        public bool IsMajorityAchievedDetailsEnabled
        {
            get
            {
                return _IsMajorityAchievedDetailsEnabled;
            }
            set
            {
                this.ReportPropertyChanging("IsMajorityAchievedDetailsEnabled");
                _IsMajorityAchievedDetailsEnabled = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsMajorityAchievedDetailsEnabled");
            }
        }
        private bool _IsMajorityAchievedDetailsEnabled;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 34)]
        public bool IsIncludingVotingWeight
        {
            get
            {
                return _IsIncludingVotingWeight;
            }
            set
            {
                this.ReportPropertyChanging("IsIncludingVotingWeight");
                // This is the only non-nullable flag that CreateNewDefault sets to true. The other
                // booleans keep their false default there.
                _IsIncludingVotingWeight = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsIncludingVotingWeight");
            }
        }
        private bool _IsIncludingVotingWeight;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 35)]
        public bool IsUnanimous
        {
            get
            {
                return _IsUnanimous;
            }
            set
            {
                this.ReportPropertyChanging("IsUnanimous");
                _IsUnanimous = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsUnanimous");
            }
        }
        private bool _IsUnanimous;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 36)]
        public bool IsMultipleSelectionEnabled
        {
            get
            {
                return _IsMultipleSelectionEnabled;
            }
            set
            {
                this.ReportPropertyChanging("IsMultipleSelectionEnabled");
                _IsMultipleSelectionEnabled = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsMultipleSelectionEnabled");
            }
        }
        private bool _IsMultipleSelectionEnabled;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 37)]
        public int MultipleSelectionNumber
        {
            get
            {
                return _MultipleSelectionNumber;
            }
            set
            {
                this.ReportPropertyChanging("MultipleSelectionNumber");
                // Non-nullable, so it starts at 0 on a new template, and CreateNewDefault does not
                // set it. No check here links it to IsMultipleSelectionEnabled or to the option
                // count.
                _MultipleSelectionNumber = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MultipleSelectionNumber");
            }
        }
        private int _MultipleSelectionNumber;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 38)]
        public bool IsDefault
        {
            get
            {
                return _IsDefault;
            }
            set
            {
                this.ReportPropertyChanging("IsDefault");
                // Update never copies this flag, so taking settings from another template does not
                // change which template is marked default.
                _IsDefault = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsDefault");
            }
        }
        private bool _IsDefault;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order = 39)]
        public bool IsReLoginBeforeVote
        {
            get
            {
                return _IsReLoginBeforeVote;
            }
            set
            {
                this.ReportPropertyChanging("IsReLoginBeforeVote");
                _IsReLoginBeforeVote = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsReLoginBeforeVote");
            }
        }
        private bool _IsReLoginBeforeVote;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 40)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingTemplateVotingOption", "VotingOption")]
        public EntityCollection<VotingOption> VotingOptions
        {
            get
            {
                // The collection lives in the relationship manager, not in a field, so each access
                // looks it up by relationship and role name. On a detached template it still
                // works: options added in memory are related to this template.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VotingOption>("CoCoS.DataAccess.VotingTemplateVotingOption", "VotingOption");
            }
            set
            {
                // Null is ignored, leaving the manager's current collection in place. Only a
                // non-null collection is passed to InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VotingOption>("CoCoS.DataAccess.VotingTemplateVotingOption", "VotingOption", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 41)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingTemplateVotingAgendaTimeSettings", "VotingAgendaTimeSettings")]
        public VotingAgendaTimeSettings VotingAgendaTimeSetting
        {
            get
            {
                // Value is null when no time-settings entity is related, and also when the related
                // one has not been loaded into the context. A null here therefore does not prove
                // the template has no time settings.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaTimeSettings>("CoCoS.DataAccess.VotingTemplateVotingAgendaTimeSettings", "VotingAgendaTimeSettings").Value;
            }
            // Assigning Value replaces the related entity. Assigning null removes the relationship
            // instead of being ignored, unlike the collection and reference setters.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaTimeSettings>("CoCoS.DataAccess.VotingTemplateVotingAgendaTimeSettings", "VotingAgendaTimeSettings").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<VotingAgendaTimeSettings> VotingAgendaTimeSettingReference
        {
            // This EntityReference has no DataMember attribute, so DataContract serialization
            // skips it and carries the related entity only through VotingAgendaTimeSetting.
            // Browsable false keeps it out of property grids. Use it to call Load or to check
            // IsLoaded.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaTimeSettings>("CoCoS.DataAccess.VotingTemplateVotingAgendaTimeSettings", "VotingAgendaTimeSettings");
            }
            set
            {
                // Null is ignored. A non-null reference is passed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingAgendaTimeSettings>("CoCoS.DataAccess.VotingTemplateVotingAgendaTimeSettings", "VotingAgendaTimeSettings", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute(Order = 42)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "AgendaItemSpeechTimeSettingsVotingTemplate", "AgendaItemSpeechTimeSettings")]
        public AgendaItemSpeechTimeSettings AgendaItemSpeechTimeSettings
        {
            get
            {
                // The relationship name puts the settings side first
                // (AgendaItemSpeechTimeSettingsVotingTemplate). It must be spelled that way here
                // and in the Reference property, or the lookup throws.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AgendaItemSpeechTimeSettings>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsVotingTemplate", "AgendaItemSpeechTimeSettings").Value;
            }
            // As with VotingAgendaTimeSetting, a null here removes the relationship rather than
            // being skipped.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AgendaItemSpeechTimeSettings>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsVotingTemplate", "AgendaItemSpeechTimeSettings").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<AgendaItemSpeechTimeSettings> AgendaItemSpeechTimeSettingsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AgendaItemSpeechTimeSettings>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsVotingTemplate", "AgendaItemSpeechTimeSettings");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AgendaItemSpeechTimeSettings>("CoCoS.DataAccess.AgendaItemSpeechTimeSettingsVotingTemplate", "AgendaItemSpeechTimeSettings", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Order 1 places the edit state before all mapped columns in the data contract. It has no
        /// Edm attribute, so the object context neither loads nor saves it.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectState CoCoSEditState { get; set; }

        public VotingTemplate()
        {
            // DataContractSerializer does not call constructors, so only objects built in code get
            // this default. A deserialized template keeps the state that was sent.
            CoCoSEditState = ObjectState.Unchanged;
        }

        /// <summary>
        /// A new template with nrOfOptions options in the default colours (descriptions taken from
        /// descriptions when it has one per option) and the defaults of a voting agenda item.
        /// </summary>
        public static VotingTemplate CreateNewDefault(string title, int nrOfOptions, List<string> descriptions)
        {
            // The initializer runs through the normal setters on a detached object. Id stays 0,
            // IsDefault stays false, and CoCoSEditState stays Unchanged from the constructor.
            // NrOfVotingOption takes the same count that is used for the options below.
            var template = new VotingTemplate
            {
                Title = title,
                NrOfVotingOption = nrOfOptions,
                QuorumValue = 0.0m,
                MajorityValue = 0.0m,
                IsIncludingVotingWeight = true
            };
            // Options come from VotingOption.GenerateOptions with the same count and the
            // descriptions list. Adding each one to VotingOptions relates it to this template in
            // memory.
            foreach (var option in VotingOption.GenerateOptions(nrOfOptions, descriptions))
                template.VotingOptions.Add(option);
            // This must run after NrOfVotingOption is set, because it reads only that property.
            // For example, nrOfOptions 3 gives IsVotingChoiceNumber false, and nrOfOptions 8 gives
            // true.
            template.UpdateIsChoiceNumber();
            return template;
        }

        /// <summary>
        /// With 6 or more options the choices are shown as numbers, as VotingAgendaItem does.
        /// </summary>
        public void UpdateIsChoiceNumber()
        {
            // The lifted comparison on Nullable<int> yields false when NrOfVotingOption is null,
            // so the result is never null: null or 5 give false, and 6 gives true. No setter
            // recomputes this, so call it again after changing NrOfVotingOption.
            IsVotingChoiceNumber = NrOfVotingOption > 5;
        }

        /// <summary>
        /// Takes over the settings and copies of the options of source; Id and IsDefault stay.
        /// </summary>
        public void Update(VotingTemplate source)
        {
            // Each scalar is assigned through its setter, one by one. Besides Id and IsDefault,
            // CoCoSEditState, VotingAgendaTimeSetting and AgendaItemSpeechTimeSettings are not
            // touched, so the target keeps its own links and edit state.
            NrOfVotingOption = source.NrOfVotingOption;
            IsCorrection = source.IsCorrection;
            IsOutcomeEnable = source.IsOutcomeEnable;
            WithBadge = source.WithBadge;
            IsQuorumEnable = source.IsQuorumEnable;
            IsQuorumAbsolute = source.IsQuorumAbsolute;
            QuorumValue = source.QuorumValue;
            QuorumDeterminedBy = source.QuorumDeterminedBy;
            IsMajorityEnable = source.IsMajorityEnable;
            IsMajorityAbsolute = source.IsMajorityAbsolute;
            MajorityValue = source.MajorityValue;
            HungVoteSetting = source.HungVoteSetting;
            Title = source.Title;
            BadgeOption = source.BadgeOption;
            SeeIndividualVoteResultOption = source.SeeIndividualVoteResultOption;
            SeeOverallVoteResultOption = source.SeeOverallVoteResultOption;
            IsOperatorIndicate = source.IsOperatorIndicate;
            IsSignageIndicate = source.IsSignageIndicate;
            VotePanelIndicateChoice = source.VotePanelIndicateChoice;
            AllocateAbstainOption = source.AllocateAbstainOption;
            AllocateAbstainVoteIndex = source.AllocateAbstainVoteIndex;
            // Copied as stored in the source, not recomputed through UpdateIsChoiceNumber, so the
            // source's flag is passed on whatever its NrOfVotingOption.
            IsVotingChoiceNumber = source.IsVotingChoiceNumber;
            PassMsg = source.PassMsg;
            HungMsg = source.HungMsg;
            FailMsg = source.FailMsg;
            IsPrint = source.IsPrint;
            IsEnableQuorumMsg = source.IsEnableQuorumMsg;
            QuorumFailedMsg = source.QuorumFailedMsg;
            MajorityOption = source.MajorityOption;
            IsVotingWithPin = source.IsVotingWithPin;
            IsMajorityAchievedDetailsEnabled = source.IsMajorityAchievedDetailsEnabled;
            IsIncludingVotingWeight = source.IsIncludingVotingWeight;
            IsUnanimous = source.IsUnanimous;
            IsMultipleSelectionEnabled = source.IsMultipleSelectionEnabled;
            MultipleSelectionNumber = source.MultipleSelectionNumber;
            IsReLoginBeforeVote = source.IsReLoginBeforeVote;
            // Existing options are not removed first. A target holding 3 options, updated from a
            // source with 4, ends up with 7 entries in VotingOptions. Each added entry comes from
            // CopyNewInstance, so the source's own option objects are not added by this loop.
            foreach (var option in source.VotingOptions)
                VotingOptions.Add(option.CopyNewInstance());
        }
    }
}
