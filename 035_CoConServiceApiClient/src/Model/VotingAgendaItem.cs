/*
 * Holds the settings of one voting agenda item as a mutable data object that is read from and
 * written to JSON through Newtonsoft.Json. All 18 properties are optional and nullable, so an
 * unset value is null rather than an enum or numeric default. The five nested enums are numbered
 * from 1 and are written as their EnumMember strings. The constructor only copies its arguments,
 * and nothing in the class checks ranges or relations between values. ToString, Equals and
 * GetHashCode each walk all 18 properties in the constructor's parameter order; no state is shared
 * beyond the properties, and no call order is required.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// Voting-agendaitem
    /// </summary>
    [DataContract]
    public class VotingAgendaItem : IEquatable<VotingAgendaItem>, IValidatableObject
    {
        /// <summary>
        /// Defines AbstainVoteType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum AbstainVoteTypeEnum
        {
            
            /// <summary>
            /// Enum None for "none"
            /// </summary>
            [EnumMember(Value = "none")]
            None = 1,
            
            /// <summary>
            /// Enum Substract for "substract"
            /// </summary>
            [EnumMember(Value = "substract")]
            Substract = 2,
            
            /// <summary>
            /// Enum OtherVotingOption for "otherVotingOption"
            /// </summary>
            [EnumMember(Value = "otherVotingOption")]
            OtherVotingOption = 3
        }

        /// <summary>
        /// Gets or Sets AbstainVoteType
        /// </summary>
        [DataMember(Name="abstainVoteType", EmitDefaultValue=false)]
        public AbstainVoteTypeEnum? AbstainVoteType { get; set; }
        /// <summary>
        /// Defines HangVoteSetting
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum HangVoteSettingEnum
        {
            
            /// <summary>
            /// Enum ActiveUntillChairmanStopsIt for "activeUntillChairmanStopsIt"
            /// </summary>
            [EnumMember(Value = "activeUntillChairmanStopsIt")]
            ActiveUntillChairmanStopsIt = 1,
            
            /// <summary>
            /// Enum RestartVotingWithAllOptions for "restartVotingWithAllOptions"
            /// </summary>
            [EnumMember(Value = "restartVotingWithAllOptions")]
            RestartVotingWithAllOptions = 2,
            
            /// <summary>
            /// Enum DetermineByChairmanVotesInThisSession for "determineByChairmanVotesInThisSession"
            /// </summary>
            [EnumMember(Value = "determineByChairmanVotesInThisSession")]
            DetermineByChairmanVotesInThisSession = 3,
            
            /// <summary>
            /// Enum DetermineByChairmanVotesInNewChairmanVotingSession for "determineByChairmanVotesInNewChairmanVotingSession"
            /// </summary>
            [EnumMember(Value = "determineByChairmanVotesInNewChairmanVotingSession")]
            DetermineByChairmanVotesInNewChairmanVotingSession = 4,
            
            /// <summary>
            /// Enum StopVotingAndOperatorDecides for "stopVotingAndOperatorDecides"
            /// </summary>
            [EnumMember(Value = "stopVotingAndOperatorDecides")]
            StopVotingAndOperatorDecides = 5,
            
            /// <summary>
            /// Enum StopVotingAutomatically for "stopVotingAutomatically"
            /// </summary>
            [EnumMember(Value = "stopVotingAutomatically")]
            StopVotingAutomatically = 6
        }

        /// <summary>
        /// Gets or Sets HangVoteSetting
        /// </summary>
        [DataMember(Name="hangVoteSetting", EmitDefaultValue=false)]
        public HangVoteSettingEnum? HangVoteSetting { get; set; }
        /// <summary>
        /// Defines IndividualVotingResultVisibility
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum IndividualVotingResultVisibilityEnum
        {
            
            /// <summary>
            /// Enum NoneEver for "noneEver"
            /// </summary>
            [EnumMember(Value = "noneEver")]
            NoneEver = 1,
            
            /// <summary>
            /// Enum NoneDuringMeeting for "noneDuringMeeting"
            /// </summary>
            [EnumMember(Value = "noneDuringMeeting")]
            NoneDuringMeeting = 2,
            
            /// <summary>
            /// Enum VoteMaster for "voteMaster"
            /// </summary>
            [EnumMember(Value = "voteMaster")]
            VoteMaster = 3,
            
            /// <summary>
            /// Enum Operators for "operators"
            /// </summary>
            [EnumMember(Value = "operators")]
            Operators = 4,
            
            /// <summary>
            /// Enum Delegates for "delegates"
            /// </summary>
            [EnumMember(Value = "delegates")]
            Delegates = 5
        }

        /// <summary>
        /// Gets or Sets IndividualVotingResultVisibility
        /// </summary>
        [DataMember(Name="individualVotingResultVisibility", EmitDefaultValue=false)]
        public IndividualVotingResultVisibilityEnum? IndividualVotingResultVisibility { get; set; }
        /// <summary>
        /// Defines OverallVotingResultVisibility
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum OverallVotingResultVisibilityEnum
        {
            
            /// <summary>
            /// Enum None for "none"
            /// </summary>
            [EnumMember(Value = "none")]
            None = 1,
            
            /// <summary>
            /// Enum VoteMaster for "voteMaster"
            /// </summary>
            [EnumMember(Value = "voteMaster")]
            VoteMaster = 2,
            
            /// <summary>
            /// Enum Operators for "operators"
            /// </summary>
            [EnumMember(Value = "operators")]
            Operators = 3,
            
            /// <summary>
            /// Enum Delegates for "delegates"
            /// </summary>
            [EnumMember(Value = "delegates")]
            Delegates = 4
        }

        /// <summary>
        /// Gets or Sets OverallVotingResultVisibility
        /// </summary>
        [DataMember(Name="overallVotingResultVisibility", EmitDefaultValue=false)]
        public OverallVotingResultVisibilityEnum? OverallVotingResultVisibility { get; set; }
        /// <summary>
        /// Defines ParticipationType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ParticipationTypeEnum
        {
            
            /// <summary>
            /// Enum DelegatesAuthenticated for "delegatesAuthenticated"
            /// </summary>
            [EnumMember(Value = "delegatesAuthenticated")]
            DelegatesAuthenticated = 1,
            
            /// <summary>
            /// Enum DelegatesOnSeat for "delegatesOnSeat"
            /// </summary>
            [EnumMember(Value = "delegatesOnSeat")]
            DelegatesOnSeat = 2,
            
            /// <summary>
            /// Enum DelegatesAuthenticatedOrOnSeat for "delegatesAuthenticatedOrOnSeat"
            /// </summary>
            [EnumMember(Value = "delegatesAuthenticatedOrOnSeat")]
            DelegatesAuthenticatedOrOnSeat = 3,
            
            /// <summary>
            /// Enum AllVotingUnits for "allVotingUnits"
            /// </summary>
            [EnumMember(Value = "allVotingUnits")]
            AllVotingUnits = 4
        }

        /// <summary>
        /// Gets or Sets ParticipationType
        /// </summary>
        [DataMember(Name="participationType", EmitDefaultValue=false)]
        public ParticipationTypeEnum? ParticipationType { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="VotingAgendaItem" /> class.
        /// </summary>
        /// <param name="VotingOptions">VotingOptions.</param>
        /// <param name="AbstainVoteType">AbstainVoteType.</param>
        /// <param name="AbstainVotingOption">AbstainVotingOption.</param>
        /// <param name="ParticipationType">ParticipationType.</param>
        /// <param name="IndicationSettings">IndicationSettings.</param>
        /// <param name="QuorumSettings">QuorumSettings.</param>
        /// <param name="MajoritySettings">MajoritySettings.</param>
        /// <param name="IndividualVotingResultVisibility">IndividualVotingResultVisibility.</param>
        /// <param name="OverallVotingResultVisibility">OverallVotingResultVisibility.</param>
        /// <param name="PrintWhenVotingFinished">PrintWhenVotingFinished.</param>
        /// <param name="IsVotingCorrectionEnabled">IsVotingCorrectionEnabled.</param>
        /// <param name="IsWeightIncluded">IsWeightIncluded.</param>
        /// <param name="IsMultipleVoting">IsMultipleVoting.</param>
        /// <param name="MaxOfMultipleVote">MaxOfMultipleVote.</param>
        /// <param name="HangVoteSetting">HangVoteSetting.</param>
        /// <param name="Id">Id.</param>
        /// <param name="Title">Title.</param>
        /// <param name="Description">Description.</param>
        public VotingAgendaItem(List<VotingOption> VotingOptions = null, AbstainVoteTypeEnum? AbstainVoteType = null, int? AbstainVotingOption = null, ParticipationTypeEnum? ParticipationType = null, VotingIndicationSettings IndicationSettings = null, VotingQuorumSettings QuorumSettings = null, VotingMajoritySettings MajoritySettings = null, IndividualVotingResultVisibilityEnum? IndividualVotingResultVisibility = null, OverallVotingResultVisibilityEnum? OverallVotingResultVisibility = null, bool? PrintWhenVotingFinished = null, bool? IsVotingCorrectionEnabled = null, bool? IsWeightIncluded = null, bool? IsMultipleVoting = null, int? MaxOfMultipleVote = null, HangVoteSettingEnum? HangVoteSetting = null, string Id = null, string Title = null, string Description = null)
        {
            // All parameters default to null, so new VotingAgendaItem() gives an item whose every
            // property is null and whose JSON is an empty object. The list is stored by reference,
            // not copied. Adding or removing options through the caller's list later therefore
            // changes this item, its hash code and its equality with other items.
            this.VotingOptions = VotingOptions;
            // AbstainVoteType and AbstainVotingOption are kept as two independent values. Nothing
            // here requires the option number to be set when the type is OtherVotingOption, or to
            // match an entry in VotingOptions.
            this.AbstainVoteType = AbstainVoteType;
            this.AbstainVotingOption = AbstainVotingOption;
            // ParticipationType is stored as given; null means the member is left out of the JSON
            // entirely rather than sent with some default.
            this.ParticipationType = ParticipationType;
            // The three settings objects are also held by reference. One instance can be shared
            // between items, and a change made through it shows in each of them.
            this.IndicationSettings = IndicationSettings;
            this.QuorumSettings = QuorumSettings;
            this.MajoritySettings = MajoritySettings;
            this.IndividualVotingResultVisibility = IndividualVotingResultVisibility;
            this.OverallVotingResultVisibility = OverallVotingResultVisibility;
            // The four flags are three-valued: null, true and false are all distinct. Only null is
            // dropped from the JSON, because the default of bool? is null, so false is still sent.
            this.PrintWhenVotingFinished = PrintWhenVotingFinished;
            this.IsVotingCorrectionEnabled = IsVotingCorrectionEnabled;
            this.IsWeightIncluded = IsWeightIncluded;
            this.IsMultipleVoting = IsMultipleVoting;
            // MaxOfMultipleVote is taken as given. Zero, negative values and values larger than
            // the number of VotingOptions are all accepted, whether or not IsMultipleVoting is
            // set.
            this.MaxOfMultipleVote = MaxOfMultipleVote;
            this.HangVoteSetting = HangVoteSetting;
            // Id, Title and Description are kept as passed, and null and the empty string behave
            // differently. Null is omitted from the JSON and Equals treats it as unequal to "",
            // while "" is written out as an empty value.
            this.Id = Id;
            this.Title = Title;
            this.Description = Description;
        }
        
        /// <summary>
        /// Gets or Sets VotingOptions
        /// </summary>
        [DataMember(Name="votingOptions", EmitDefaultValue=false)]
        public List<VotingOption> VotingOptions { get; set; }

        /// <summary>
        /// Gets or Sets AbstainVotingOption
        /// </summary>
        [DataMember(Name="abstainVotingOption", EmitDefaultValue=false)]
        public int? AbstainVotingOption { get; set; }

        /// <summary>
        /// Gets or Sets IndicationSettings
        /// </summary>
        [DataMember(Name="indicationSettings", EmitDefaultValue=false)]
        public VotingIndicationSettings IndicationSettings { get; set; }

        /// <summary>
        /// Gets or Sets QuorumSettings
        /// </summary>
        [DataMember(Name="quorumSettings", EmitDefaultValue=false)]
        public VotingQuorumSettings QuorumSettings { get; set; }

        /// <summary>
        /// Gets or Sets MajoritySettings
        /// </summary>
        [DataMember(Name="majoritySettings", EmitDefaultValue=false)]
        public VotingMajoritySettings MajoritySettings { get; set; }


        /// <summary>
        /// Gets or Sets PrintWhenVotingFinished
        /// </summary>
        [DataMember(Name="printWhenVotingFinished", EmitDefaultValue=false)]
        public bool? PrintWhenVotingFinished { get; set; }

        /// <summary>
        /// Gets or Sets IsVotingCorrectionEnabled
        /// </summary>
        [DataMember(Name="isVotingCorrectionEnabled", EmitDefaultValue=false)]
        public bool? IsVotingCorrectionEnabled { get; set; }

        /// <summary>
        /// Gets or Sets IsWeightIncluded
        /// </summary>
        [DataMember(Name="isWeightIncluded", EmitDefaultValue=false)]
        public bool? IsWeightIncluded { get; set; }

        /// <summary>
        /// Gets or Sets IsMultipleVoting
        /// </summary>
        [DataMember(Name="isMultipleVoting", EmitDefaultValue=false)]
        public bool? IsMultipleVoting { get; set; }

        /// <summary>
        /// Gets or Sets MaxOfMultipleVote
        /// </summary>
        [DataMember(Name="maxOfMultipleVote", EmitDefaultValue=false)]
        public int? MaxOfMultipleVote { get; set; }


        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or Sets Title
        /// </summary>
        [DataMember(Name="title", EmitDefaultValue=false)]
        public string Title { get; set; }

        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [DataMember(Name="description", EmitDefaultValue=false)]
        public string Description { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a multi-line text dump with one "  Name: value" line per property in
            // constructor order, closed by a brace line. A null property leaves nothing after the
            // colon; for example, an unset Title gives the line "  Title: " with nothing
            // following.
            var sb = new StringBuilder();
            sb.Append("class VotingAgendaItem {\n");
            // VotingOptions goes through Append(object), so the list prints the type name from
            // List<T>.ToString, not the options it contains.
            sb.Append("  VotingOptions: ").Append(VotingOptions).Append("\n");
            // Nullable enums and numbers are boxed into Append(object). A value prints by its C#
            // member name, such as Substract, not its wire string "substract", and null prints as
            // nothing.
            sb.Append("  AbstainVoteType: ").Append(AbstainVoteType).Append("\n");
            sb.Append("  AbstainVotingOption: ").Append(AbstainVotingOption).Append("\n");
            sb.Append("  ParticipationType: ").Append(ParticipationType).Append("\n");
            // Nested settings objects appear as whatever their own ToString returns, placed
            // between this line's label and the newline.
            sb.Append("  IndicationSettings: ").Append(IndicationSettings).Append("\n");
            sb.Append("  QuorumSettings: ").Append(QuorumSettings).Append("\n");
            sb.Append("  MajoritySettings: ").Append(MajoritySettings).Append("\n");
            sb.Append("  IndividualVotingResultVisibility: ").Append(IndividualVotingResultVisibility).Append("\n");
            sb.Append("  OverallVotingResultVisibility: ").Append(OverallVotingResultVisibility).Append("\n");
            // Nullable flags print as True or False, capitalised, unlike the lowercase true and
            // false that ToJson writes.
            sb.Append("  PrintWhenVotingFinished: ").Append(PrintWhenVotingFinished).Append("\n");
            sb.Append("  IsVotingCorrectionEnabled: ").Append(IsVotingCorrectionEnabled).Append("\n");
            sb.Append("  IsWeightIncluded: ").Append(IsWeightIncluded).Append("\n");
            sb.Append("  IsMultipleVoting: ").Append(IsMultipleVoting).Append("\n");
            sb.Append("  MaxOfMultipleVote: ").Append(MaxOfMultipleVote).Append("\n");
            sb.Append("  HangVoteSetting: ").Append(HangVoteSetting).Append("\n");
            // Strings are appended verbatim, so a Title containing newlines spreads one property
            // over several lines of the dump.
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  Title: ").Append(Title).Append("\n");
            sb.Append("  Description: ").Append(Description).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Serializes through Newtonsoft.Json, which honours the class's DataContract
            // attributes. Keys come from each DataMember Name, e.g. "abstainVoteType", and
            // EmitDefaultValue=false drops every null property, so an item with only Id set yields
            // just the id key. The enum types carry StringEnumConverter, which writes the
            // EnumMember value, e.g. Substract becomes "substract". Formatting.Indented adds line
            // breaks and indentation to the result.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast turns null, or any object that is not a VotingAgendaItem, into null, and
            // the typed overload answers null with false. Comparing to a string or a boxed number
            // therefore returns false instead of throwing.
            return this.Equals(input as VotingAgendaItem);
        }

        /// <summary>
        /// Returns true if VotingAgendaItem instances are equal
        /// </summary>
        /// <param name="input">Instance of VotingAgendaItem to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(VotingAgendaItem input)
        {
            // This is a reference check, since the class defines no == operator. Passing the same
            // instance as this is not short-cut; it simply succeeds field by field.
            if (input == null)
                return false;

            // All 18 properties must match, and && stops at the first mismatch. Each uses a == b
            // || (a != null && a.Equals(b)), so both null counts as equal and exactly one null as
            // unequal. Strings compare ordinally and case-sensitively, so "Vote" differs from
            // "vote". Nested settings fall to their own Equals when == does not already match.
            // VotingOptions needs the same list or SequenceEqual: same count, elements equal in
            // the same order. [A,B] differs from [B,A], two empty lists match, and null differs
            // from an empty list.
            return 
                (
                    this.VotingOptions == input.VotingOptions ||
                    this.VotingOptions != null &&
                    input.VotingOptions != null &&
                    this.VotingOptions.SequenceEqual(input.VotingOptions)
                ) && 
                (
                    this.AbstainVoteType == input.AbstainVoteType ||
                    (this.AbstainVoteType != null &&
                    this.AbstainVoteType.Equals(input.AbstainVoteType))
                ) && 
                (
                    this.AbstainVotingOption == input.AbstainVotingOption ||
                    (this.AbstainVotingOption != null &&
                    this.AbstainVotingOption.Equals(input.AbstainVotingOption))
                ) && 
                (
                    this.ParticipationType == input.ParticipationType ||
                    (this.ParticipationType != null &&
                    this.ParticipationType.Equals(input.ParticipationType))
                ) && 
                (
                    this.IndicationSettings == input.IndicationSettings ||
                    (this.IndicationSettings != null &&
                    this.IndicationSettings.Equals(input.IndicationSettings))
                ) && 
                (
                    this.QuorumSettings == input.QuorumSettings ||
                    (this.QuorumSettings != null &&
                    this.QuorumSettings.Equals(input.QuorumSettings))
                ) && 
                (
                    this.MajoritySettings == input.MajoritySettings ||
                    (this.MajoritySettings != null &&
                    this.MajoritySettings.Equals(input.MajoritySettings))
                ) && 
                (
                    this.IndividualVotingResultVisibility == input.IndividualVotingResultVisibility ||
                    (this.IndividualVotingResultVisibility != null &&
                    this.IndividualVotingResultVisibility.Equals(input.IndividualVotingResultVisibility))
                ) && 
                (
                    this.OverallVotingResultVisibility == input.OverallVotingResultVisibility ||
                    (this.OverallVotingResultVisibility != null &&
                    this.OverallVotingResultVisibility.Equals(input.OverallVotingResultVisibility))
                ) && 
                (
                    this.PrintWhenVotingFinished == input.PrintWhenVotingFinished ||
                    (this.PrintWhenVotingFinished != null &&
                    this.PrintWhenVotingFinished.Equals(input.PrintWhenVotingFinished))
                ) && 
                (
                    this.IsVotingCorrectionEnabled == input.IsVotingCorrectionEnabled ||
                    (this.IsVotingCorrectionEnabled != null &&
                    this.IsVotingCorrectionEnabled.Equals(input.IsVotingCorrectionEnabled))
                ) && 
                (
                    this.IsWeightIncluded == input.IsWeightIncluded ||
                    (this.IsWeightIncluded != null &&
                    this.IsWeightIncluded.Equals(input.IsWeightIncluded))
                ) && 
                (
                    this.IsMultipleVoting == input.IsMultipleVoting ||
                    (this.IsMultipleVoting != null &&
                    this.IsMultipleVoting.Equals(input.IsMultipleVoting))
                ) && 
                (
                    this.MaxOfMultipleVote == input.MaxOfMultipleVote ||
                    (this.MaxOfMultipleVote != null &&
                    this.MaxOfMultipleVote.Equals(input.MaxOfMultipleVote))
                ) && 
                (
                    this.HangVoteSetting == input.HangVoteSetting ||
                    (this.HangVoteSetting != null &&
                    this.HangVoteSetting.Equals(input.HangVoteSetting))
                ) && 
                (
                    this.Id == input.Id ||
                    (this.Id != null &&
                    this.Id.Equals(input.Id))
                ) && 
                (
                    this.Title == input.Title ||
                    (this.Title != null &&
                    this.Title.Equals(input.Title))
                ) && 
                (
                    this.Description == input.Description ||
                    (this.Description != null &&
                    this.Description.Equals(input.Description))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // unchecked keeps the wraparound even when the project is built with checked
            // arithmetic. In that build, multiplying by 59 would otherwise throw OverflowException
            // once the running value passes the int range.
            unchecked // Overflow is fine, just wrap
            {
                // Starts from 41; each non-null property then multiplies the running value by 59
                // and adds its own hash, in the same order Equals compares them. Example: an item
                // with only Id set, whose string hash is h, gets 41 * 59 + h = 2419 + h. Both
                // methods use the same properties, so items that Equals finds equal get equal
                // codes, provided the nested types' Equals and GetHashCode agree.
                int hashCode = 41;
                // The list folds its elements from seed 17 with the same multiply-by-59 step, and
                // null elements add 0, so the result depends on order just as SequenceEqual does.
                // Example: an empty list alone gives 17, and the item's code is 2419 + 17 = 2436.
                // A list holding one null element gives 17 * 59 + 0 = 1003, for 2419 + 1003 =
                // 3422.
                if (this.VotingOptions != null)
                    hashCode = hashCode * 59 + this.VotingOptions.Aggregate(17, (h, o) => h * 59 + (o == null ? 0 : o.GetHashCode()));
                // A non-null nullable enum hashes through the wrapped enum value. The null case
                // never reaches GetHashCode because of the guard, a pattern repeated for every
                // following property.
                if (this.AbstainVoteType != null)
                    hashCode = hashCode * 59 + this.AbstainVoteType.GetHashCode();
                if (this.AbstainVotingOption != null)
                    hashCode = hashCode * 59 + this.AbstainVotingOption.GetHashCode();
                if (this.ParticipationType != null)
                    hashCode = hashCode * 59 + this.ParticipationType.GetHashCode();
                // Nested settings contribute whatever their own GetHashCode returns, so a change
                // inside a shared settings object also changes this item's code.
                if (this.IndicationSettings != null)
                    hashCode = hashCode * 59 + this.IndicationSettings.GetHashCode();
                if (this.QuorumSettings != null)
                    hashCode = hashCode * 59 + this.QuorumSettings.GetHashCode();
                if (this.MajoritySettings != null)
                    hashCode = hashCode * 59 + this.MajoritySettings.GetHashCode();
                if (this.IndividualVotingResultVisibility != null)
                    hashCode = hashCode * 59 + this.IndividualVotingResultVisibility.GetHashCode();
                if (this.OverallVotingResultVisibility != null)
                    hashCode = hashCode * 59 + this.OverallVotingResultVisibility.GetHashCode();
                // Flags add Boolean's hash, 1 for true and 0 for false. A false flag still takes a
                // multiply step, so it differs from a skipped null: only PrintWhenVotingFinished =
                // false gives 41 * 59 + 0 = 2419, while all-null gives 41.
                if (this.PrintWhenVotingFinished != null)
                    hashCode = hashCode * 59 + this.PrintWhenVotingFinished.GetHashCode();
                if (this.IsVotingCorrectionEnabled != null)
                    hashCode = hashCode * 59 + this.IsVotingCorrectionEnabled.GetHashCode();
                if (this.IsWeightIncluded != null)
                    hashCode = hashCode * 59 + this.IsWeightIncluded.GetHashCode();
                if (this.IsMultipleVoting != null)
                    hashCode = hashCode * 59 + this.IsMultipleVoting.GetHashCode();
                // MaxOfMultipleVote adds the int's own hash, which is the number itself; for
                // example, 3 adds 3 at its step.
                if (this.MaxOfMultipleVote != null)
                    hashCode = hashCode * 59 + this.MaxOfMultipleVote.GetHashCode();
                if (this.HangVoteSetting != null)
                    hashCode = hashCode * 59 + this.HangVoteSetting.GetHashCode();
                // String hashes come from string.GetHashCode, so they match whenever Equals finds
                // the strings equal, as both comparisons are ordinal.
                if (this.Id != null)
                    hashCode = hashCode * 59 + this.Id.GetHashCode();
                if (this.Title != null)
                    hashCode = hashCode * 59 + this.Title.GetHashCode();
                if (this.Description != null)
                    hashCode = hashCode * 59 + this.Description.GetHashCode();
                // Skipping nulls lets different items collide. An item with only Title "x" and one
                // with only Description "x" both give 2419 plus the hash of "x", and Equals still
                // tells them apart. Every property is settable, so an item's code changes when it
                // is modified; do not change it while it is used as a dictionary key or a set
                // member.
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // Yields no results, and no property carries DataAnnotations attributes either, so
            // validation through IValidatableObject reports no errors for this type. Any rule,
            // such as a range for MaxOfMultipleVote, has to be checked by callers.
            yield break;
        }
    }

}
