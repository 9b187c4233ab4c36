/*
 * Maps a voting agenda item onto an Entity Framework entity and builds, copies and compares such
 * items. Every scalar setter in the class reports the change to the change tracker before and
 * after writing its field, and that path reaches the overridden OnPropertyChanged, which also
 * raises this class's own PropertyChanged event. Options, time settings, results, details and
 * participants are not held in fields; they are reached through the RelationshipManager by
 * relationship and role name. New items come from the static factory, from a voting template (a
 * full or a partial copy, both marking the item Added and resetting its states), or from copying
 * an existing item. PropertiesEquals builds on the inherited comparison, checks the voting
 * settings one by one, and matches voting options after sorting them by Index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Linq;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// The EDM attribute binds this class to the VotingAgendaItem type in the model namespace
    /// CoCoS.DataAccess, the same prefix every relationship string below uses, so those strings and
    /// the model must change together. IsReference=true makes the data contract serializer keep
    /// object identity, which lets the option-to-item back references built by the template copies
    /// be serialized as references instead of being walked again. Because the class lists
    /// INotifyPropertyChanged itself, the interface's event maps to the PropertyChanged declared
    /// here.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoCoS.DataAccess", Name="VotingAgendaItem")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class VotingAgendaItem : AgendaItem, INotifyPropertyChanged
    {
        #region Events        
        /// <summary>
        /// Subscribers that attach through INotifyPropertyChanged get this event; the only place it
        /// is raised is RaisePropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #region Methods
    
        /// <summary>
        /// Protected so derived code can raise the event directly without going through the change
        /// tracker.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            // With no handler attached the delegate is null, so the check turns the call into a
            // no-op instead of a NullReferenceException.
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Passes each change reported by the setters on to this class's own PropertyChanged event
        /// as well.
        /// </summary>
        protected override void OnPropertyChanged(string property)
        {
            // The inherited notification runs first and this class's event second; dropping the
            // base call would leave only subscribers of the event declared here informed.
            base.OnPropertyChanged(property);
            RaisePropertyChanged(property);
        }
        
        /// <summary>
        /// Create a new VotingAgendaItem object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="title">Initial value of the Title property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="state">Initial value of the State property.</param>
        /// <param name="sequence">Initial value of the Sequence property.</param>
        /// <param name="agendaId">Initial value of the AgendaId property.</param>
        public static VotingAgendaItem CreateVotingAgendaItem(int id, string title, string description, string state, decimal sequence, int agendaId, bool isVotingWithPin, bool isMultipleSelectionEnabled, int multipleSelectionNumber, bool isReLoginBeforeVote)
        {
            // Only the passed values are set; every other field keeps its initializer, so
            // NrOfVotingOption starts at 3, the nullable flags with initializers at false,
            // QuorumValue and MajorityValue at 0.0m and IsIncludingVotingWeight at true.
            VotingAgendaItem votingAgendaItem = new VotingAgendaItem();
            // Each assignment goes through a property setter, so each one reports changing and
            // changed to the tracker and raises PropertyChanged, even though nothing can be
            // subscribed to this local object yet.
            votingAgendaItem.Id = id;
            votingAgendaItem.Title = title;
            votingAgendaItem.Description = description;
            votingAgendaItem.State = state;
            votingAgendaItem.Sequence = sequence;
            votingAgendaItem.AgendaId = agendaId;
            votingAgendaItem.IsVotingWithPin = isVotingWithPin;
            votingAgendaItem.IsMultipleSelectionEnabled = isMultipleSelectionEnabled;
            votingAgendaItem.MultipleSelectionNumber = multipleSelectionNumber;
            votingAgendaItem.IsReLoginBeforeVote = isReLoginBeforeVote;

            // The method attaches the object to no context and no agenda; relating it and adding
            // it are left to the caller.
            return votingAgendaItem;
        }
    
        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// The Order values 1 to 45 fix the element order the data contract serializer writes; both
        /// sides of an exchange must agree on them, so renumbering changes the wire layout.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=1)]
        public Nullable<int> NrOfVotingOption
        {
            get
            {
                // Getters return the field unchanged; all notification work happens in the
                // setters.
                return _NrOfVotingOption;
            }
            set
            {
                // Each setter here follows the same three steps: ReportPropertyChanging before the
                // write so the tracker can capture the old value, the write through SetValidValue,
                // then ReportPropertyChanged, which ends in OnPropertyChanged and so in
                // PropertyChanged. Moving the write outside that pair would hide the change from
                // the tracker.
                ReportPropertyChanging("NrOfVotingOption");
                // For a nullable value type SetValidValue returns the value as given, null
                // included, which fits the IsNullable=true mapping.
                _NrOfVotingOption = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NrOfVotingOption");
            }
        }
        /// <summary>
        /// A new object therefore reports three options before anything is assigned; fed to
        /// UpdateIsChoiceNumber, 3 gives false.
        /// </summary>
        private Nullable<int> _NrOfVotingOption = 3;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=2)]
        public Nullable<bool> IsCorrection
        {
            get
            {
                return _IsCorrection;
            }
            set
            {
                ReportPropertyChanging("IsCorrection");
                _IsCorrection = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsCorrection");
            }
        }
        /// <summary>
        /// This and the other nullable flags with an initializer start at false rather than null,
        /// so two fresh items compare equal on them in PropertiesEquals; a template carrying null
        /// overwrites the false with null, and null then differs from false there.
        /// </summary>
        private Nullable<bool> _IsCorrection = false;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=3)]
        public Nullable<bool> IsOutcomeEnable
        {
            get
            {
                return _IsOutcomeEnable;
            }
            set
            {
                ReportPropertyChanging("IsOutcomeEnable");
                _IsOutcomeEnable = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsOutcomeEnable");
            }
        }
        private Nullable<bool> _IsOutcomeEnable = false;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=4)]
        public Nullable<bool> WithBadge
        {
            get
            {
                return _WithBadge;
            }
            set
            {
                ReportPropertyChanging("WithBadge");
                // The same tracker pattern as every other scalar setter; nothing here checks the
                // value against other flags such as BadgeOption.
                _WithBadge = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WithBadge");
            }
        }
        private Nullable<bool> _WithBadge = false;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=5)]
        public Nullable<bool> IsQuorumEnable
        {
            get
            {
                return _IsQuorumEnable;
            }
            set
            {
                ReportPropertyChanging("IsQuorumEnable");
                _IsQuorumEnable = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsQuorumEnable");
            }
        }
        private Nullable<bool> _IsQuorumEnable = false;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=6)]
        public Nullable<bool> IsQuorumAbsolute
        {
            get
            {
                return _IsQuorumAbsolute;
            }
            set
            {
                ReportPropertyChanging("IsQuorumAbsolute");
                _IsQuorumAbsolute = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsQuorumAbsolute");
            }
        }
        private Nullable<bool> _IsQuorumAbsolute = false;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=7)]
        public Nullable<decimal> QuorumValue
        {
            get
            {
                return _QuorumValue;
            }
            set
            {
                ReportPropertyChanging("QuorumValue");
                _QuorumValue = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("QuorumValue");
            }
        }
        /// <summary>
        /// Starts at 0.0m rather than null; decimal equality ignores trailing zeros, so 0.0m and 0m
        /// count as equal in PropertiesEquals.
        /// </summary>
        private Nullable<decimal> _QuorumValue = 0.0m;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=8)]
        public Nullable<int> QuorumDeterminedBy
        {
            get
            {
                return _QuorumDeterminedBy;
            }
            set
            {
                ReportPropertyChanging("QuorumDeterminedBy");
                _QuorumDeterminedBy = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("QuorumDeterminedBy");
            }
        }
        /// <summary>
        /// Starts at 0, not null, like HungVoteSetting below; the int is stored without any range
        /// check.
        /// </summary>
        private Nullable<int> _QuorumDeterminedBy = 0;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=9)]
        public Nullable<bool> IsMajorityEnable
        {
            get
            {
                return _IsMajorityEnable;
            }
            set
            {
                ReportPropertyChanging("IsMajorityEnable");
                _IsMajorityEnable = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsMajorityEnable");
            }
        }
        private Nullable<bool> _IsMajorityEnable = false;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=10)]
        public Nullable<bool> IsMajorityAbsolute
        {
            get
            {
                return _IsMajorityAbsolute;
            }
            set
            {
                ReportPropertyChanging("IsMajorityAbsolute");
                _IsMajorityAbsolute = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsMajorityAbsolute");
            }
        }
        private Nullable<bool> _IsMajorityAbsolute = false;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=11)]
        public Nullable<decimal> MajorityValue
        {
            get
            {
                return _MajorityValue;
            }
            set
            {
                ReportPropertyChanging("MajorityValue");
                _MajorityValue = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MajorityValue");
            }
        }
        /// <summary>
        /// Same zero default as QuorumValue; templates and copies overwrite it, possibly with null.
        /// </summary>
        private Nullable<decimal> _MajorityValue = 0.0m;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=12)]
        public Nullable<int> HungVoteSetting
        {
            get
            {
                return _HungVoteSetting;
            }
            set
            {
                ReportPropertyChanging("HungVoteSetting");
                _HungVoteSetting = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HungVoteSetting");
            }
        }
        /// <summary>
        /// Starts at 0, not null; templates and CopyNewInstance overwrite it, ScalarCopyNew copies
        /// the field directly.
        /// </summary>
        private Nullable<int> _HungVoteSetting = 0;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=13)]
        public Nullable<int> BadgeOption
        {
            get
            {
                return _BadgeOption;
            }
            set
            {
                ReportPropertyChanging("BadgeOption");
                _BadgeOption = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("BadgeOption");
            }
        }
        /// <summary>
        /// No initializer from here on, so BadgeOption and the nullable fields after it start as
        /// null until a copy or a caller sets them.
        /// </summary>
        private Nullable<int> _BadgeOption;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=14)]
        public string VotingTemplateTitle
        {
            get
            {
                return _VotingTemplateTitle;
            }
            set
            {
                ReportPropertyChanging("VotingTemplateTitle");
                // The true argument declares the string nullable, so null is stored; with false
                // the helper would throw a ConstraintException for null.
                _VotingTemplateTitle = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("VotingTemplateTitle");
            }
        }
        /// <summary>
        /// Both template copies set it to the template's title; PropertiesEquals does not compare
        /// it.
        /// </summary>
        private string _VotingTemplateTitle;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=15)]
        public Nullable<bool> IsPrint
        {
            get
            {
                return _IsPrint;
            }
            set
            {
                ReportPropertyChanging("IsPrint");
                _IsPrint = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsPrint");
            }
        }
        /// <summary>
        /// Starts as null; the template copies, ScalarCopyNew and CopyNewInstance each copy it
        /// across.
        /// </summary>
        private Nullable<bool> _IsPrint;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=16)]
        public Nullable<int> SeeIndividualVoteResultOption
        {
            get
            {
                return _SeeIndividualVoteResultOption;
            }
            set
            {
                ReportPropertyChanging("SeeIndividualVoteResultOption");
                _SeeIndividualVoteResultOption = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SeeIndividualVoteResultOption");
            }
        }
        /// <summary>
        /// Starts as null, as do the other result and indication options below; the int is stored
        /// without a range check.
        /// </summary>
        private Nullable<int> _SeeIndividualVoteResultOption;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=17)]
        public Nullable<int> SeeOverallVoteResultOption
        {
            get
            {
                return _SeeOverallVoteResultOption;
            }
            set
            {
                ReportPropertyChanging("SeeOverallVoteResultOption");
                _SeeOverallVoteResultOption = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SeeOverallVoteResultOption");
            }
        }
        private Nullable<int> _SeeOverallVoteResultOption;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=18)]
        public Nullable<bool> IsOperatorIndicate
        {
            get
            {
                return _IsOperatorIndicate;
            }
            set
            {
                ReportPropertyChanging("IsOperatorIndicate");
                _IsOperatorIndicate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsOperatorIndicate");
            }
        }
        /// <summary>
        /// Starts as null; a null here differs from false in PropertiesEquals.
        /// </summary>
        private Nullable<bool> _IsOperatorIndicate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=19)]
        public Nullable<bool> IsSignageIndicate
        {
            get
            {
                return _IsSignageIndicate;
            }
            set
            {
                ReportPropertyChanging("IsSignageIndicate");
                _IsSignageIndicate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsSignageIndicate");
            }
        }
        private Nullable<bool> _IsSignageIndicate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=20)]
        public Nullable<int> VotePanelIndicateChoice
        {
            get
            {
                return _VotePanelIndicateChoice;
            }
            set
            {
                ReportPropertyChanging("VotePanelIndicateChoice");
                _VotePanelIndicateChoice = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VotePanelIndicateChoice");
            }
        }
        /// <summary>
        /// Starts as null; copied by every copy method in the class, including ScalarCopyNew.
        /// </summary>
        private Nullable<int> _VotePanelIndicateChoice;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=21)]
        public Nullable<int> AllocateAbstainOption
        {
            get
            {
                return _AllocateAbstainOption;
            }
            set
            {
                ReportPropertyChanging("AllocateAbstainOption");
                _AllocateAbstainOption = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AllocateAbstainOption");
            }
        }
        /// <summary>
        /// Starts as null; stored as any int, and its meaning is not checked in this class.
        /// </summary>
        private Nullable<int> _AllocateAbstainOption;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=22)]
        public Nullable<int> AllocateAbstainVoteIndex
        {
            get
            {
                return _AllocateAbstainVoteIndex;
            }
            set
            {
                ReportPropertyChanging("AllocateAbstainVoteIndex");
                _AllocateAbstainVoteIndex = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AllocateAbstainVoteIndex");
            }
        }
        /// <summary>
        /// Starts as null; PropertiesEquals compares it like the other nullable ints, so null only
        /// equals null.
        /// </summary>
        private Nullable<int> _AllocateAbstainVoteIndex;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=23)]
        public string VoteState
        {
            get
            {
                return _VoteState;
            }
            set
            {
                ReportPropertyChanging("VoteState");
                // Both template copies set it to the literal "New"; CopyNewInstance and
                // ScalarCopyNew carry the current value over, and PropertiesEquals ignores it.
                _VoteState = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("VoteState");
            }
        }
        private string _VoteState;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=24)]
        public Nullable<bool> IsVotingChoiceNumber
        {
            get
            {
                return _IsVotingChoiceNumber;
            }
            set
            {
                ReportPropertyChanging("IsVotingChoiceNumber");
                _IsVotingChoiceNumber = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsVotingChoiceNumber");
            }
        }
        /// <summary>
        /// Written by UpdateIsChoiceNumber, by both template copies and by CopyNewInstance;
        /// ScalarCopyNew does not set it, so the copy keeps null.
        /// </summary>
        private Nullable<bool> _IsVotingChoiceNumber;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=25)]
        public string PassMsg
        {
            get
            {
                return _PassMsg;
            }
            set
            {
                ReportPropertyChanging("PassMsg");
                _PassMsg = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PassMsg");
            }
        }
        /// <summary>
        /// These message strings are nullable; PropertiesEquals compares them with string ==, which
        /// is ordinal and case-sensitive, and null equals only null.
        /// </summary>
        private string _PassMsg;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=26)]
        public string HungMsg
        {
            get
            {
                return _HungMsg;
            }
            set
            {
                ReportPropertyChanging("HungMsg");
                _HungMsg = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("HungMsg");
            }
        }
        /// <summary>
        /// Copied from the template and by every copy method, like PassMsg and FailMsg.
        /// </summary>
        private string _HungMsg;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=27)]
        public string FailMsg
        {
            get
            {
                return _FailMsg;
            }
            set
            {
                ReportPropertyChanging("FailMsg");
                _FailMsg = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FailMsg");
            }
        }
        private string _FailMsg;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=28)]
        public Nullable<bool> IsEnableQuorumMsg
        {
            get
            {
                return _IsEnableQuorumMsg;
            }
            set
            {
                ReportPropertyChanging("IsEnableQuorumMsg");
                _IsEnableQuorumMsg = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsEnableQuorumMsg");
            }
        }
        /// <summary>
        /// Starts as null; a null from the template stays null.
        /// </summary>
        private Nullable<bool> _IsEnableQuorumMsg;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=29)]
        public string QuorumFailedMsg
        {
            get
            {
                return _QuorumFailedMsg;
            }
            set
            {
                ReportPropertyChanging("QuorumFailedMsg");
                _QuorumFailedMsg = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("QuorumFailedMsg");
            }
        }
        /// <summary>
        /// Nullable string like the other messages; SetValidValue with true lets null through.
        /// </summary>
        private string _QuorumFailedMsg;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=30)]
        public Nullable<int> MajorityOption
        {
            get
            {
                return _MajorityOption;
            }
            set
            {
                ReportPropertyChanging("MajorityOption");
                _MajorityOption = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MajorityOption");
            }
        }
        /// <summary>
        /// Starts as null; copied by every copy method and compared in PropertiesEquals.
        /// </summary>
        private Nullable<int> _MajorityOption;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=31)]
        public Nullable<System.DateTime> VotingStartTime
        {
            get
            {
                return _VotingStartTime;
            }
            set
            {
                ReportPropertyChanging("VotingStartTime");
                _VotingStartTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VotingStartTime");
            }
        }
        /// <summary>
        /// No template copy sets the voting times and ScalarCopyNew skips them; only
        /// CopyNewInstance carries them over, and PropertiesEquals does not compare them.
        /// </summary>
        private Nullable<System.DateTime> _VotingStartTime;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute(Order=32)]
        public Nullable<System.DateTime> VotingEndTime
        {
            get
            {
                return _VotingEndTime;
            }
            set
            {
                ReportPropertyChanging("VotingEndTime");
                _VotingEndTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VotingEndTime");
            }
        }
        /// <summary>
        /// Starts as null; nothing in this class checks it against VotingStartTime.
        /// </summary>
        private Nullable<System.DateTime> _VotingEndTime;
    
        /// <summary>
        /// IsNullable=false: a plain bool, so a fresh item holds false rather than null; the
        /// factory takes it as an argument.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=33)]
        public bool IsVotingWithPin
        {
            get
            {
                return _IsVotingWithPin;
            }
            set
            {
                ReportPropertyChanging("IsVotingWithPin");
                _IsVotingWithPin = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsVotingWithPin");
            }
        }
        /// <summary>
        /// ScalarCopyNew does not copy this field, so its copy keeps false; CopyNewInstance and the
        /// template copies do copy it.
        /// </summary>
        private bool _IsVotingWithPin;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=34)]
        public bool IsMajorityAchievedDetailsEnabled
        {
            get
            {
                return _IsMajorityAchievedDetailsEnabled;
            }
            set
            {
                ReportPropertyChanging("IsMajorityAchievedDetailsEnabled");
                _IsMajorityAchievedDetailsEnabled = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsMajorityAchievedDetailsEnabled");
            }
        }
        /// <summary>
        /// Plain bool starting at false; the full template copy takes it from the template, while
        /// PartCopyFromVotingTemplate leaves the current value.
        /// </summary>
        private bool _IsMajorityAchievedDetailsEnabled;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=35)]
        public bool IsIncludingVotingWeight
        {
            get
            {
                return _IsIncludingVotingWeight;
            }
            set
            {
                ReportPropertyChanging("IsIncludingVotingWeight");
                _IsIncludingVotingWeight = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsIncludingVotingWeight");
            }
        }
        /// <summary>
        /// The one bool here initialised to true, so a new object or a ScalarCopyNew source of true
        /// keeps true until a template or caller sets it.
        /// </summary>
        private bool _IsIncludingVotingWeight = true;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=36)]
        public bool IsUnanimous
        {
            get
            {
                return _IsUnanimous;
            }
            set
            {
                ReportPropertyChanging("IsUnanimous");
                _IsUnanimous = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsUnanimous");
            }
        }
        /// <summary>
        /// Plain bool starting at false; compared in PropertiesEquals and copied everywhere.
        /// </summary>
        private bool _IsUnanimous;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute(Order=37)]
        public bool IsMultipleSelectionEnabled
        {
            get
            {
                return _IsMultipleSelectionEnabled;
            }
            set
            {
                ReportPropertyChanging("IsMultipleSelectionEnabled");
                _IsMultipleSelectionEnabled = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsMultipleSelectionEnabled");
            }
        }
        /// <summary>
        /// Passed to the factory; copied by every copy method in the class.
        /// </summary>
        private bool _IsMultipleSelectionEnabled;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute(Order=38)]
        public int MultipleSelectionNumber
        {
            get
            {
                return _MultipleSelectionNumber;
            }
            set
            {
                ReportPropertyChanging("MultipleSelectionNumber");
                _MultipleSelectionNumber = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MultipleSelectionNumber");
            }
        }
        /// <summary>
        /// Plain int starting at 0, stored without a range check against NrOfVotingOption or the
        /// option count.
        /// </summary>
        private int _MultipleSelectionNumber;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute(Order=39)]
        public bool IsReLoginBeforeVote
        {
            get
            {
                return _IsReLoginBeforeVote;
            }
            set
            {
                ReportPropertyChanging("IsReLoginBeforeVote");
                _IsReLoginBeforeVote = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsReLoginBeforeVote");
            }
        }
        /// <summary>
        /// Passed to the factory and copied by both template copies and CopyNewInstance, but not by
        /// ScalarCopyNew.
        /// </summary>
        private bool _IsReLoginBeforeVote;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep each navigation property out of XML and SOAP
        /// serialization, while DataMember still lets the data contract serializer include it.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order=40)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingOptionVotingAgendaItem", "VotingOption")]
        public EntityCollection<VotingOption> VotingOptions
        {
            get
            {
                // The RelationshipManager returns the collection it keeps for this relationship
                // end; the relationship and role strings must match the model exactly or the
                // lookup fails at run time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VotingOption>("CoCoS.DataAccess.VotingOptionVotingAgendaItem", "VotingOption");
            }
            set
            {
                // Assigning null is ignored, so the property can be given a new collection but
                // never set to null; the template copies rely on this when they assign a fresh
                // EntityCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VotingOption>("CoCoS.DataAccess.VotingOptionVotingAgendaItem", "VotingOption", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order=41)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaTimeSettingVotingAgendaItem", "VotingAgendaTimeSetting")]
        public VotingAgendaTimeSettings VotingAgendaTimeSetting
        {
            get
            {
                // Returns the reference's Value, which is null while no related settings object is
                // attached or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaTimeSettings>("CoCoS.DataAccess.VotingAgendaTimeSettingVotingAgendaItem", "VotingAgendaTimeSetting").Value;
            }
            // Writes through the same reference, so assigning null clears the relationship rather
            // than being ignored, unlike the collection setters.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaTimeSettings>("CoCoS.DataAccess.VotingAgendaTimeSettingVotingAgendaItem", "VotingAgendaTimeSetting").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, for example to load the related object;
        /// Browsable(false) hides it from property grids, and its setter ignores null.
        /// </summary>
        [BrowsableAttribute(false)]
        public EntityReference<VotingAgendaTimeSettings> VotingAgendaTimeSettingReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaTimeSettings>("CoCoS.DataAccess.VotingAgendaTimeSettingVotingAgendaItem", "VotingAgendaTimeSetting");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingAgendaTimeSettings>("CoCoS.DataAccess.VotingAgendaTimeSettingVotingAgendaItem", "VotingAgendaTimeSetting", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order=42)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaItemVotingAgendaItemResult", "VotingAgendaItemResult")]
        public VotingAgendaItemResult VotingAgendaItemResult
        {
            get
            {
                // Same reference pattern as the time settings: null while nothing is related or
                // loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemVotingAgendaItemResult", "VotingAgendaItemResult").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemVotingAgendaItemResult", "VotingAgendaItemResult").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        public EntityReference<VotingAgendaItemResult> VotingAgendaItemResultReference
        {
            get
            {
                // The reference object for the result; nothing in this class copies or compares
                // the result.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemVotingAgendaItemResult", "VotingAgendaItemResult");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VotingAgendaItemResult>("CoCoS.DataAccess.VotingAgendaItemVotingAgendaItemResult", "VotingAgendaItemResult", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order=43)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingDetailVotingAgendaItem", "VotingDetail")]
        public EntityCollection<VotingDetail> VotingDetails
        {
            get
            {
                // The details collection is reached by name like the options; no copy method
                // carries it over.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VotingDetail>("CoCoS.DataAccess.VotingDetailVotingAgendaItem", "VotingDetail");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VotingDetail>("CoCoS.DataAccess.VotingDetailVotingAgendaItem", "VotingDetail", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order=44)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaItemVoteParticipant", "VoteParticipant")]
        public EntityCollection<VoteParticipant> VoteParticipants
        {
            get
            {
                // Participants are neither copied nor compared by any method in this class.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VoteParticipant>("CoCoS.DataAccess.VotingAgendaItemVoteParticipant", "VoteParticipant");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VoteParticipant>("CoCoS.DataAccess.VotingAgendaItemVoteParticipant", "VoteParticipant", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute(Order=45)]
        [EdmRelationshipNavigationPropertyAttribute("CoCoS.DataAccess", "VotingAgendaItemQuorumResult", "QuorumResult")]
        public QuorumResult QuorumResult
        {
            get
            {
                // Returns null while no quorum result is related or loaded; assigning null clears
                // the relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<QuorumResult>("CoCoS.DataAccess.VotingAgendaItemQuorumResult", "QuorumResult").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<QuorumResult>("CoCoS.DataAccess.VotingAgendaItemQuorumResult", "QuorumResult").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        public EntityReference<QuorumResult> QuorumResultReference
        {
            get
            {
                // The setter below ignores null, matching the other reference properties.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<QuorumResult>("CoCoS.DataAccess.VotingAgendaItemQuorumResult", "QuorumResult");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<QuorumResult>("CoCoS.DataAccess.VotingAgendaItemQuorumResult", "QuorumResult", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Not mapped and not a data member, so it is neither stored nor serialized by the data
        /// contract serializer; no copy method carries it and PropertiesEquals ignores it.
        /// </summary>
        public VotingStatus VotingStatus { get; set; }

        /// <summary>
        /// Builds a copy from ScalarCopyNew and adds a copy of each option made by
        /// VotingOption.CopyThisInstance; time settings, speech settings, results, details and
        /// participants stay behind.
        /// </summary>
        public VotingAgendaItem CopyThisInstance()
        {
            VotingAgendaItem newInstance = ScalarCopyNew();
            // ToList takes a snapshot, so the loop walks a fixed list rather than the live
            // relationship collection, and changes to that collection during copying cannot break
            // the enumeration.
            var voteOptions = VotingOptions.ToList();
            foreach (var option in voteOptions)
            {
                newInstance.VotingOptions.Add(option.CopyThisInstance());
            }
            
            return newInstance;
        }

        /// <summary>
        /// Copies Id and the voting settings into a new unrelated instance; Title, Description,
        /// State, IsVotingChoiceNumber, IsVotingWithPin, IsReLoginBeforeVote, the voting times and
        /// every relationship are left at the new object's defaults.
        /// </summary>
        public VotingAgendaItem ScalarCopyNew()
        {
            // Id is copied as well, so the copy and the original carry the same key value; each
            // assignment still runs the new object's setters and notifications.
            var newInstance = new VotingAgendaItem
            {
                Id = this.Id,
                NrOfVotingOption = this._NrOfVotingOption,
                IsCorrection = this._IsCorrection,
                IsOutcomeEnable = this._IsOutcomeEnable,
                PassMsg = this._PassMsg,
                FailMsg = this._FailMsg,
                HungMsg = this._HungMsg,
                WithBadge = this._WithBadge,
                IsQuorumEnable = this._IsQuorumEnable,
                IsQuorumAbsolute = this._IsQuorumAbsolute,
                QuorumValue = this._QuorumValue,
                QuorumDeterminedBy = this._QuorumDeterminedBy,
                IsEnableQuorumMsg = this._IsEnableQuorumMsg,
                QuorumFailedMsg = this._QuorumFailedMsg,
                IsMajorityEnable = this._IsMajorityEnable,
                IsMajorityAbsolute = this._IsMajorityAbsolute,
                MajorityValue = this._MajorityValue,
                MajorityOption = this._MajorityOption,
                HungVoteSetting = this._HungVoteSetting,
                BadgeOption = this._BadgeOption,
                VotingTemplateTitle = this._VotingTemplateTitle,
                IsPrint = this._IsPrint,
                SeeIndividualVoteResultOption = this._SeeIndividualVoteResultOption,
                SeeOverallVoteResultOption = this._SeeOverallVoteResultOption,
                IsOperatorIndicate = this._IsOperatorIndicate,
                IsSignageIndicate = this._IsSignageIndicate,
                VotePanelIndicateChoice = this._VotePanelIndicateChoice,
                AllocateAbstainOption = this._AllocateAbstainOption,
                AllocateAbstainVoteIndex = this._AllocateAbstainVoteIndex,
                VoteState = this._VoteState,
                IsMajorityAchievedDetailsEnabled = this.IsMajorityAchievedDetailsEnabled,
                IsIncludingVotingWeight = this.IsIncludingVotingWeight,
                IsUnanimous = this.IsUnanimous,
                IsMultipleSelectionEnabled = this.IsMultipleSelectionEnabled,
                MultipleSelectionNumber = this.MultipleSelectionNumber
            };

            // The result has no options; CopyThisInstance adds them afterwards.
            return newInstance;
        }

        /// <summary>
        /// Overwrites this item's title and voting settings with the template's, resets its states,
        /// flags it Added, and rebuilds options, voting time settings and speech time settings as
        /// new objects rather than references to the template's. The template itself must not be
        /// null: its Title is read on the first line.
        /// </summary>
        public void CopyFromVotingTemplate(VotingTemplate template)
        {
            // Title and VotingTemplateTitle both receive the template's title here; the partial
            // copy sets only the second.
            Title = template.Title;
            VotingTemplateTitle = template.Title;
            IsPrint = template.IsPrint;
            IsVotingWithPin = template.IsVotingWithPin;
            NrOfVotingOption = template.NrOfVotingOption;
            IsCorrection = template.IsCorrection;
            SeeIndividualVoteResultOption = template.SeeIndividualVoteResultOption;
            SeeOverallVoteResultOption = template.SeeOverallVoteResultOption;
            AllocateAbstainOption = template.AllocateAbstainOption;
            IsOperatorIndicate = template.IsOperatorIndicate;
            IsSignageIndicate = template.IsSignageIndicate;
            IsVotingChoiceNumber = template.IsVotingChoiceNumber;
            VotePanelIndicateChoice = template.VotePanelIndicateChoice;
            IsOutcomeEnable = template.IsOutcomeEnable;
            IsMajorityAchievedDetailsEnabled = template.IsMajorityAchievedDetailsEnabled;
            PassMsg = template.PassMsg;
            FailMsg = template.FailMsg;
            HungMsg = template.HungMsg;
            WithBadge = template.WithBadge;
            BadgeOption = template.BadgeOption;
            IsQuorumEnable = template.IsQuorumEnable;
            IsQuorumAbsolute = template.IsQuorumAbsolute;
            QuorumValue = template.QuorumValue;
            QuorumDeterminedBy = template.QuorumDeterminedBy;
            IsEnableQuorumMsg = template.IsEnableQuorumMsg;
            QuorumFailedMsg = template.QuorumFailedMsg;
            IsMajorityEnable = template.IsMajorityEnable;
            IsMajorityAbsolute = template.IsMajorityAbsolute;
            MajorityValue = template.MajorityValue;
            MajorityOption = template.MajorityOption;
            // Fixed literals regardless of the template, so an item built from either template
            // copy starts with State "notstarted" and VoteState "New".
            State = "notstarted";
            VoteState = "New";
            HungVoteSetting = template.HungVoteSetting;
            AllocateAbstainVoteIndex = template.AllocateAbstainVoteIndex;
            IsIncludingVotingWeight = template.IsIncludingVotingWeight;
            IsUnanimous = template.IsUnanimous;
            IsMultipleSelectionEnabled = template.IsMultipleSelectionEnabled;
            MultipleSelectionNumber = template.MultipleSelectionNumber;
            IsReLoginBeforeVote = template.IsReLoginBeforeVote;

            // Flags the item as newly added through the inherited CoCoSEditState, whatever it was
            // before.
            CoCoSEditState = ObjectState.Added;

            // A new empty collection is assigned before the loop, so the item's options are built
            // from the template alone; the setter accepts it because it is not null.
            VotingOptions = new EntityCollection<VotingOption>();
            // A template with a null option collection leaves the new collection empty.
            if (template.VotingOptions != null)
            {
                foreach (var templateVotingOption in template.VotingOptions)
                {
                    // Each template option is copied field by field into a new VotingOption, so
                    // the template keeps its own option objects untouched.
                    var c = new VotingOption
                            {
                                Name = templateVotingOption.Name,
                                Description = templateVotingOption.Description,
                                OptionChoice = templateVotingOption.OptionChoice,
                                IsAbstain = templateVotingOption.IsAbstain,
                                Index = templateVotingOption.Index,
                                LedColor = templateVotingOption.LedColor,
                                MajorityAchievedDetail = templateVotingOption.MajorityAchievedDetail
                            };
                    // The new option gets its own collection holding this item and is then added
                    // to this item's options, so the link is recorded on both ends of the
                    // many-to-many relationship.
                    c.VotingAgendaItems = new EntityCollection<VotingAgendaItem>();
                    c.VotingAgendaItems.Add(this);
                    VotingOptions.Add(c);
                }
            }


            // Without template time settings the item still receives a fresh default settings
            // object, so VotingAgendaTimeSetting is non-null after this method.
            if (template.VotingAgendaTimeSetting != null)
            {
                // Zero times are replaced by defaults: a SpeechTime of 0 seconds becomes five
                // minutes and a WarningTime of 0 becomes one minute. Example: template values
                // 00:00:00 and 00:00:30 give 00:05:00 and 00:00:30. The remaining fields, run
                // state included, are copied as they are.
                VotingAgendaTimeSetting = new VotingAgendaTimeSettings
                {
                    IsEnabled = template.VotingAgendaTimeSetting.IsEnabled,
                    SpeechTime = (template.VotingAgendaTimeSetting.SpeechTime.TotalSeconds == 0
                                      ? new TimeSpan(0, 0, 5, 0)
                                      : template.VotingAgendaTimeSetting.SpeechTime),
                    WarningTime = (template.VotingAgendaTimeSetting.WarningTime.TotalSeconds == 0
                                      ? new TimeSpan(0, 0, 1, 0)
                                      : template.VotingAgendaTimeSetting.WarningTime),
                    AutoSwitchOff = template.VotingAgendaTimeSetting.AutoSwitchOff,
                    IncludeChairman = template.VotingAgendaTimeSetting.IncludeChairman,
                    CanGoNegative = template.VotingAgendaTimeSetting.CanGoNegative,
                    SpeechTimeUsed = template.VotingAgendaTimeSetting.SpeechTimeUsed,
                    ResetAfterTurnOff = template.VotingAgendaTimeSetting.ResetAfterTurnOff,
                    CountDown = template.VotingAgendaTimeSetting.CountDown,
                    IsRunning = template.VotingAgendaTimeSetting.IsRunning,
                    TotalSpeechTimeUsed = template.VotingAgendaTimeSetting.TotalSpeechTimeUsed,
                    HasBeenDisabled = template.VotingAgendaTimeSetting.HasBeenDisabled,
                    IsDifferent = template.VotingAgendaTimeSetting.IsDifferent
                };
            }
            else
                VotingAgendaTimeSetting = new VotingAgendaTimeSettings();
            // The back reference is set after the if so that both branches point their settings at
            // this item.
            VotingAgendaTimeSetting.VotingAgendaItem = this;

            // Same copying for the inherited AgendaItemSpeechTimeSettings, but without zero-time
            // defaults: the times are copied as given, and AgendaItem is set inside the
            // initializer.
            if (template.AgendaItemSpeechTimeSettings != null)
            {
                this.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings
                                                   {
                                                       AgendaItem = this,
                                                       IsEnabled = template.AgendaItemSpeechTimeSettings.IsEnabled,
                                                       SpeechTime = template.AgendaItemSpeechTimeSettings.SpeechTime,
                                                       WarningTime = template.AgendaItemSpeechTimeSettings.WarningTime,
                                                       AutoSwitchOff = template.AgendaItemSpeechTimeSettings.AutoSwitchOff,
                                                       IncludeChairman = template.AgendaItemSpeechTimeSettings.IncludeChairman,
                                                       CanGoNegative = template.AgendaItemSpeechTimeSettings.CanGoNegative,
                                                       SpeechTimeUsed = template.AgendaItemSpeechTimeSettings.SpeechTimeUsed,
                                                       ResetAfterTurnOff = template.AgendaItemSpeechTimeSettings.ResetAfterTurnOff,
                                                       CountDown = template.AgendaItemSpeechTimeSettings.CountDown,
                                                       IsRunning = template.AgendaItemSpeechTimeSettings.IsRunning,
                                                       TotalSpeechTimeUsed = template.AgendaItemSpeechTimeSettings.TotalSpeechTimeUsed,
                                                       HasBeenDisabled = template.AgendaItemSpeechTimeSettings.HasBeenDisabled,
                                                       IsDifferent = template.AgendaItemSpeechTimeSettings.IsDifferent
                                                   };
            }
            else
            {
                // Without template speech settings a new settings object is attached with
                // IsEnabled set to false explicitly.
                this.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings();
                this.AgendaItemSpeechTimeSettings.IsEnabled = false;
            }

        }

        /// <summary>
        /// Does what CopyFromVotingTemplate does except that the item's own Title is kept and
        /// IsMajorityAchievedDetailsEnabled is not taken from the template; states, edit flag,
        /// options and both time settings are reset and rebuilt the same way.
        /// </summary>
        public void PartCopyFromVotingTemplate(VotingTemplate template)
        {
            // Only the template-title field changes here; Title keeps whatever the item already
            // had.
            VotingTemplateTitle = template.Title;
            IsPrint = template.IsPrint;
            IsVotingWithPin = template.IsVotingWithPin;
            NrOfVotingOption = template.NrOfVotingOption;
            IsCorrection = template.IsCorrection;
            SeeIndividualVoteResultOption = template.SeeIndividualVoteResultOption;
            SeeOverallVoteResultOption = template.SeeOverallVoteResultOption;
            AllocateAbstainOption = template.AllocateAbstainOption;
            IsOperatorIndicate = template.IsOperatorIndicate;
            IsSignageIndicate = template.IsSignageIndicate;
            IsVotingChoiceNumber = template.IsVotingChoiceNumber;
            VotePanelIndicateChoice = template.VotePanelIndicateChoice;
            IsOutcomeEnable = template.IsOutcomeEnable;
            PassMsg = template.PassMsg;
            FailMsg = template.FailMsg;
            HungMsg = template.HungMsg;
            WithBadge = template.WithBadge;
            BadgeOption = template.BadgeOption;
            IsQuorumEnable = template.IsQuorumEnable;
            IsQuorumAbsolute = template.IsQuorumAbsolute;
            QuorumValue = template.QuorumValue;
            QuorumDeterminedBy = template.QuorumDeterminedBy;
            IsEnableQuorumMsg = template.IsEnableQuorumMsg;
            QuorumFailedMsg = template.QuorumFailedMsg;
            IsMajorityEnable = template.IsMajorityEnable;
            IsMajorityAbsolute = template.IsMajorityAbsolute;
            MajorityValue = template.MajorityValue;
            MajorityOption = template.MajorityOption;
            // The same fixed states as the full copy, independent of the template.
            State = "notstarted";
            VoteState = "New";
            HungVoteSetting = template.HungVoteSetting;
            AllocateAbstainVoteIndex = template.AllocateAbstainVoteIndex;
            IsIncludingVotingWeight = template.IsIncludingVotingWeight;
            IsUnanimous = template.IsUnanimous;
            IsMultipleSelectionEnabled = template.IsMultipleSelectionEnabled;
            MultipleSelectionNumber = template.MultipleSelectionNumber;
            IsReLoginBeforeVote = template.IsReLoginBeforeVote;

            // Marks the item Added, as the full copy does.
            CoCoSEditState = ObjectState.Added;

            // Options are rebuilt from the template alone, each new option related back to this
            // item on both ends.
            VotingOptions = new EntityCollection<VotingOption>();
            if (template.VotingOptions != null)
            {
                foreach (var templateVotingOption in template.VotingOptions)
                {
                    var c = new VotingOption
                    {
                        Name = templateVotingOption.Name,
                        Description = templateVotingOption.Description,
                        OptionChoice = templateVotingOption.OptionChoice,
                        IsAbstain = templateVotingOption.IsAbstain,
                        Index = templateVotingOption.Index,
                        LedColor = templateVotingOption.LedColor,
                        MajorityAchievedDetail = templateVotingOption.MajorityAchievedDetail
                    };
                    c.VotingAgendaItems = new EntityCollection<VotingAgendaItem>();
                    c.VotingAgendaItems.Add(this);
                    VotingOptions.Add(c);
                }
            }


            // Same zero-time defaults as the full copy: five minutes for SpeechTime and one minute
            // for WarningTime.
            if (template.VotingAgendaTimeSetting != null)
            {
                VotingAgendaTimeSetting = new VotingAgendaTimeSettings
                {
                    IsEnabled = template.VotingAgendaTimeSetting.IsEnabled,
                    SpeechTime = (template.VotingAgendaTimeSetting.SpeechTime.TotalSeconds == 0
                                      ? new TimeSpan(0, 0, 5, 0)
                                      : template.VotingAgendaTimeSetting.SpeechTime),
                    WarningTime = (template.VotingAgendaTimeSetting.WarningTime.TotalSeconds == 0
                                      ? new TimeSpan(0, 0, 1, 0)
                                      : template.VotingAgendaTimeSetting.WarningTime),
                    AutoSwitchOff = template.VotingAgendaTimeSetting.AutoSwitchOff,
                    IncludeChairman = template.VotingAgendaTimeSetting.IncludeChairman,
                    CanGoNegative = template.VotingAgendaTimeSetting.CanGoNegative,
                    SpeechTimeUsed = template.VotingAgendaTimeSetting.SpeechTimeUsed,
                    ResetAfterTurnOff = template.VotingAgendaTimeSetting.ResetAfterTurnOff,
                    CountDown = template.VotingAgendaTimeSetting.CountDown,
                    IsRunning = template.VotingAgendaTimeSetting.IsRunning,
                    TotalSpeechTimeUsed = template.VotingAgendaTimeSetting.TotalSpeechTimeUsed,
                    HasBeenDisabled = template.VotingAgendaTimeSetting.HasBeenDisabled,
                    IsDifferent = template.VotingAgendaTimeSetting.IsDifferent
                };
            }
            else
                VotingAgendaTimeSetting = new VotingAgendaTimeSettings();
            // Links the voting time settings back to this item in either branch.
            VotingAgendaTimeSetting.VotingAgendaItem = this;

            // Speech settings are copied without zero-time defaults, or replaced by a new disabled
            // object when the template has none.
            if (template.AgendaItemSpeechTimeSettings != null)
            {
                this.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings
                {
                    AgendaItem = this,
                    IsEnabled = template.AgendaItemSpeechTimeSettings.IsEnabled,
                    SpeechTime = template.AgendaItemSpeechTimeSettings.SpeechTime,
                    WarningTime = template.AgendaItemSpeechTimeSettings.WarningTime,
                    AutoSwitchOff = template.AgendaItemSpeechTimeSettings.AutoSwitchOff,
                    IncludeChairman = template.AgendaItemSpeechTimeSettings.IncludeChairman,
                    CanGoNegative = template.AgendaItemSpeechTimeSettings.CanGoNegative,
                    SpeechTimeUsed = template.AgendaItemSpeechTimeSettings.SpeechTimeUsed,
                    ResetAfterTurnOff = template.AgendaItemSpeechTimeSettings.ResetAfterTurnOff,
                    CountDown = template.AgendaItemSpeechTimeSettings.CountDown,
                    IsRunning = template.AgendaItemSpeechTimeSettings.IsRunning,
                    TotalSpeechTimeUsed = template.AgendaItemSpeechTimeSettings.TotalSpeechTimeUsed,
                    HasBeenDisabled = template.AgendaItemSpeechTimeSettings.HasBeenDisabled,
                    IsDifferent = template.AgendaItemSpeechTimeSettings.IsDifferent
                };
            }
            else
            {
                this.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings();
                this.AgendaItemSpeechTimeSettings.IsEnabled = false;
            }
        }

        /// <summary>
        /// Creates a new item for the given agenda and meeting: the inherited part comes from the
        /// three-argument CopyNewInstance, then every voting setting, the voting times, the options
        /// and the voting time settings are copied.
        /// </summary>
        public override AgendaItem CopyNewInstance(Agenda agenda, Meeting meeting)
        {
            var instance = new VotingAgendaItem();
            // Called on the new instance with this item as the source, before the voting fields
            // below are assigned.
            instance.CopyNewInstance(this,agenda,meeting);

            // Unlike ScalarCopyNew this copies VoteState, IsVotingChoiceNumber, IsVotingWithPin,
            // IsReLoginBeforeVote and both voting times; Id and State are not set in this method.
            instance.NrOfVotingOption = this.NrOfVotingOption;
            instance.IsCorrection = this.IsCorrection;
            instance.IsOutcomeEnable = this.IsOutcomeEnable;
            instance.WithBadge = this.WithBadge;
            instance.IsQuorumEnable = this.IsQuorumEnable;
            instance.IsQuorumAbsolute = this.IsQuorumAbsolute;
            instance.QuorumValue = this.QuorumValue;
            instance.QuorumDeterminedBy = this.QuorumDeterminedBy;
            instance.IsMajorityEnable = this.IsMajorityEnable;
            instance.IsMajorityAbsolute = this.IsMajorityAbsolute;
            instance.MajorityValue = this.MajorityValue;
            instance.HungVoteSetting = this.HungVoteSetting;
            instance.BadgeOption = this.BadgeOption;
            instance.VotingTemplateTitle = this.VotingTemplateTitle;
            instance.IsPrint = this.IsPrint;
            instance.IsVotingWithPin = this.IsVotingWithPin;
            instance.SeeIndividualVoteResultOption = this.SeeIndividualVoteResultOption;
            instance.SeeOverallVoteResultOption = this.SeeOverallVoteResultOption;
            instance.IsOperatorIndicate = this.IsOperatorIndicate;
            instance.IsSignageIndicate = this.IsSignageIndicate;
            instance.VotePanelIndicateChoice = this.VotePanelIndicateChoice;
            instance.AllocateAbstainOption = this.AllocateAbstainOption;
            instance.AllocateAbstainVoteIndex = this.AllocateAbstainVoteIndex;
            instance.VoteState = this.VoteState;
            instance.IsVotingChoiceNumber = this.IsVotingChoiceNumber;
            instance.PassMsg = this.PassMsg;
            instance.HungMsg = this.HungMsg;
            instance.FailMsg = this.FailMsg;
            instance.IsEnableQuorumMsg = this.IsEnableQuorumMsg;
            instance.QuorumFailedMsg = this.QuorumFailedMsg;
            instance.MajorityOption = this.MajorityOption;
            instance.IsIncludingVotingWeight = this.IsIncludingVotingWeight;
            instance.IsMajorityAchievedDetailsEnabled = this.IsMajorityAchievedDetailsEnabled;
            instance.IsUnanimous = this.IsUnanimous;
            instance.VotingStartTime = this.VotingStartTime;
            instance.VotingEndTime = this.VotingEndTime;
            instance.IsMultipleSelectionEnabled = this.IsMultipleSelectionEnabled;
            instance.MultipleSelectionNumber = this.MultipleSelectionNumber;
            instance.IsReLoginBeforeVote = this.IsReLoginBeforeVote;


            // Each option is replaced by its own copy from VotingOption.CopyNewInstance; results,
            // details, participants and the quorum result are not copied here.
            if (VotingOptions != null)
            {
                foreach (var votingOption in VotingOptions)
                {
                    instance.VotingOptions.Add(votingOption.CopyNewInstance());
                }
            }
            // The voting time settings are copied only when present; otherwise the new item has
            // none related.
            if (VotingAgendaTimeSetting != null)
                instance.VotingAgendaTimeSetting = VotingAgendaTimeSetting.CopyNewInstance();

            return instance;
        }

        /// <summary>
        /// Derives IsVotingChoiceNumber from NrOfVotingOption. Example: 6 gives true; 5, or the
        /// default 3, gives false.
        /// </summary>
        public void UpdateIsChoiceNumber()
        {
            // The lifted comparison yields false when NrOfVotingOption is null, so null also sets
            // the flag to false.
            if (NrOfVotingOption > 5) IsVotingChoiceNumber = true;
            else IsVotingChoiceNumber = false;
        }

        /// <summary>
        /// True only when obj is a VotingAgendaItem, the inherited comparison passes, every listed
        /// setting matches, the voting time settings are equal and the options match by Index
        /// order. Nullable values use lifted ==, so null equals null but null differs from false.
        /// VoteState, VotingTemplateTitle, the voting times, VotingStatus and the other
        /// relationships are not compared.
        /// </summary>
        public override bool PropertiesEquals(object obj)
        {
            if (obj == null)
                return false;

            // The as cast yields null for any other type, so an AgendaItem of another kind
            // compares unequal even when its inherited fields match.
            var target = obj as VotingAgendaItem;
            if (target == null) return false;

            // The inherited comparison runs first; when it fails, none of the voting fields are
            // read.
            if (base.PropertiesEquals(target))
            {
                // The && chain stops at the first mismatch, so the options check, which sorts both
                // collections, runs only when everything before it matched. Equals on the time
                // settings is the static object.Equals: two nulls are equal, one null is not,
                // otherwise the settings' own Equals decides.
                if (NrOfVotingOption == target.NrOfVotingOption
                    && IsCorrection == target.IsCorrection && IsOutcomeEnable == target.IsOutcomeEnable &&
                    WithBadge == target.WithBadge && IsQuorumEnable == target.IsQuorumEnable &&
                    IsQuorumAbsolute == target.IsQuorumAbsolute && QuorumValue == target.QuorumValue &&
                    QuorumDeterminedBy == target.QuorumDeterminedBy
                    && IsMajorityEnable == target.IsMajorityEnable && IsMajorityAbsolute == target.IsMajorityAbsolute &&
                    MajorityValue == target.MajorityValue && HungVoteSetting == target.HungVoteSetting
                    && BadgeOption == target.BadgeOption && IsPrint == target.IsPrint &&
                    SeeIndividualVoteResultOption == target.SeeIndividualVoteResultOption &&
                    SeeOverallVoteResultOption == target.SeeOverallVoteResultOption &&
                    IsOperatorIndicate == target.IsOperatorIndicate && IsSignageIndicate == target.IsSignageIndicate &&
                    VotePanelIndicateChoice == target.VotePanelIndicateChoice &&
                    AllocateAbstainOption == target.AllocateAbstainOption &&
                    AllocateAbstainVoteIndex == target.AllocateAbstainVoteIndex
                    && IsVotingChoiceNumber == target.IsVotingChoiceNumber && PassMsg == target.PassMsg &&
                    HungMsg == target.HungMsg && FailMsg == target.FailMsg && IsEnableQuorumMsg == target.IsEnableQuorumMsg
                    && QuorumFailedMsg == target.QuorumFailedMsg && MajorityOption == target.MajorityOption &&
                    IsVotingWithPin == target.IsVotingWithPin && IsMajorityAchievedDetailsEnabled == target.IsMajorityAchievedDetailsEnabled &&
                    IsIncludingVotingWeight == target.IsIncludingVotingWeight
                    && IsUnanimous == target.IsUnanimous && IsMultipleSelectionEnabled == target.IsMultipleSelectionEnabled
                    && MultipleSelectionNumber == target.MultipleSelectionNumber
                    && IsReLoginBeforeVote == target.IsReLoginBeforeVote
                    && Equals(VotingAgendaTimeSetting, target.VotingAgendaTimeSetting)
                    && IsVotingOptionsEquals(VotingOptions, target.VotingOptions))
                {              
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Both collections must be non-null, since OrderBy throws ArgumentNullException for null.
        /// Different counts give false. OrderBy is stable, so options sharing an Index keep their
        /// collection order and can still make the result false.
        /// </summary>
        private bool IsVotingOptionsEquals(ICollection<VotingOption> source, ICollection<VotingOption> target)
        {
            // Sorting makes the result independent of collection order. Example: source indexes
            // [2, 1] and target [1, 2] both become [1, 2] before comparing.
            var sourceSorted = source.OrderBy(x => x.Index);
            var targetSorted = target.OrderBy(x => x.Index);

            // SequenceEqual pairs the sorted elements and uses the default equality of
            // VotingOption, which is reference equality unless VotingOption overrides Equals.
            return sourceSorted.SequenceEqual(targetSorted);
        }

    }
}
