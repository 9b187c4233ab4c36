/*
 * Carries the configuration of one voting agenda item as a mutable data object that is turned into
 * JSON and compared by value. Five nested enums use StringEnumConverter with EnumMember values, so
 * each choice travels as a camel-case string such as "delegatesOnSeat" rather than a number, and
 * every enum begins at 1, so no named member equals the default 0. All seventeen properties are
 * nullable and marked EmitDefaultValue=false: an unset property stays null and is left out of the
 * output. The constructor only copies arguments in, ToString and ToJson read them back, and Equals
 * and GetHashCode walk the same properties in one fixed order so equal instances hash alike.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// VotingAgendaItemData
    /// </summary>
    [DataContract]
    public class VotingAgendaItemData :  IEquatable<VotingAgendaItemData>, IValidatableObject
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
            OtherVotingOption = 3        }

        /// <summary>
        /// Gets or Sets AbstainVoteType
        /// </summary>
        [DataMember(Name="abstainVoteType", EmitDefaultValue=false)]
        public AbstainVoteTypeEnum? AbstainVoteType { get; set; }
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
            AllVotingUnits = 4        }

        /// <summary>
        /// Gets or Sets ParticipationType
        /// </summary>
        [DataMember(Name="participationType", EmitDefaultValue=false)]
        public ParticipationTypeEnum? ParticipationType { get; set; }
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
            Delegates = 5        }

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
            Delegates = 4        }

        /// <summary>
        /// Gets or Sets OverallVotingResultVisibility
        /// </summary>
        [DataMember(Name="overallVotingResultVisibility", EmitDefaultValue=false)]
        public OverallVotingResultVisibilityEnum? OverallVotingResultVisibility { get; set; }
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
            StopVotingAutomatically = 6        }

        /// <summary>
        /// Gets or Sets HangVoteSetting
        /// </summary>
        [DataMember(Name="hangVoteSetting", EmitDefaultValue=false)]
        public HangVoteSettingEnum? HangVoteSetting { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="VotingAgendaItemData" /> class.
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
        /// <param name="Title">Title.</param>
        /// <param name="Description">Description.</param>
        public VotingAgendaItemData(List<VotingOption> VotingOptions = default(List<VotingOption>), AbstainVoteTypeEnum? AbstainVoteType = default(AbstainVoteTypeEnum?), int? AbstainVotingOption = default(int?), ParticipationTypeEnum? ParticipationType = default(ParticipationTypeEnum?), VotingIndicationSettings IndicationSettings = default(VotingIndicationSettings), VotingQuorumSettings QuorumSettings = default(VotingQuorumSettings), VotingMajoritySettings MajoritySettings = default(VotingMajoritySettings), IndividualVotingResultVisibilityEnum? IndividualVotingResultVisibility = default(IndividualVotingResultVisibilityEnum?), OverallVotingResultVisibilityEnum? OverallVotingResultVisibility = default(OverallVotingResultVisibilityEnum?), bool? PrintWhenVotingFinished = default(bool?), bool? IsVotingCorrectionEnabled = default(bool?), bool? IsWeightIncluded = default(bool?), bool? IsMultipleVoting = default(bool?), int? MaxOfMultipleVote = default(int?), HangVoteSettingEnum? HangVoteSetting = default(HangVoteSettingEnum?), string Title = default(string), string Description = default(string))
        {
            // Every parameter is optional, so a call with no arguments yields an instance whose
            // properties are all null. The list reference is stored as given, not copied, so later
            // changes to the caller's list show through this object and through its JSON.
            this.VotingOptions = VotingOptions;
            // AbstainVoteType and AbstainVotingOption are stored independently; nothing here
            // checks that a number is supplied only when the type is OtherVotingOption, so any
            // pairing, including a number with None, is kept as passed.
            this.AbstainVoteType = AbstainVoteType;
            this.AbstainVotingOption = AbstainVotingOption;
            this.ParticipationType = ParticipationType;
            // The three settings objects are kept by reference, so two agenda items built from the
            // same settings instance share it, and editing it through one item changes what the
            // other serializes and how it compares.
            this.IndicationSettings = IndicationSettings;
            this.QuorumSettings = QuorumSettings;
            this.MajoritySettings = MajoritySettings;
            // Both visibility enums start at 1 like the others; a null here means the value was
            // never set, and it is omitted from JSON rather than sent as a number.
            this.IndividualVotingResultVisibility = IndividualVotingResultVisibility;
            this.OverallVotingResultVisibility = OverallVotingResultVisibility;
            // The four flags are bool?, so each has three states: true, false and null. Only null
            // is dropped from JSON, so an explicit false still reaches the output.
            this.PrintWhenVotingFinished = PrintWhenVotingFinished;
            this.IsVotingCorrectionEnabled = IsVotingCorrectionEnabled;
            this.IsWeightIncluded = IsWeightIncluded;
            this.IsMultipleVoting = IsMultipleVoting;
            // MaxOfMultipleVote is stored whatever IsMultipleVoting holds, and no range check runs
            // here or in Validate, so zero or a negative count is accepted as given.
            this.MaxOfMultipleVote = MaxOfMultipleVote;
            this.HangVoteSetting = HangVoteSetting;
            // A null Title or Description stays null; it is not replaced with an empty string, and
            // Equals treats null and "" as different values.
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
            // Builds a readable, multi-line dump with one "  Name: value" line per property, in
            // the same order as the constructor parameters. StringBuilder.Append(object) writes
            // nothing for null, so an unset property shows as its label followed by nothing, for
            // example "  Title: ".
            var sb = new StringBuilder();
            sb.Append("class VotingAgendaItemData {\n");
            // The list is appended through List's own ToString, which yields the list's type name,
            // not its items, so individual voting options never appear in this text.
            sb.Append("  VotingOptions: ").Append(VotingOptions).Append("\n");
            // Enum values print their C# member name, not the EnumMember string: Substract appears
            // as "Substract", whereas ToJson writes "substract".
            sb.Append("  AbstainVoteType: ").Append(AbstainVoteType).Append("\n");
            sb.Append("  AbstainVotingOption: ").Append(AbstainVotingOption).Append("\n");
            sb.Append("  ParticipationType: ").Append(ParticipationType).Append("\n");
            // Each nested settings object inserts its own ToString output. For
            // VotingIndicationSettings that is a complete block ending in "}\n", so the dump
            // contains nested class blocks whose inner lines are not indented any further.
            sb.Append("  IndicationSettings: ").Append(IndicationSettings).Append("\n");
            sb.Append("  QuorumSettings: ").Append(QuorumSettings).Append("\n");
            sb.Append("  MajoritySettings: ").Append(MajoritySettings).Append("\n");
            sb.Append("  IndividualVotingResultVisibility: ").Append(IndividualVotingResultVisibility).Append("\n");
            sb.Append("  OverallVotingResultVisibility: ").Append(OverallVotingResultVisibility).Append("\n");
            // Nullable bools print as "True" or "False" when set and as nothing when null, so
            // false and unset remain distinguishable in the dump.
            sb.Append("  PrintWhenVotingFinished: ").Append(PrintWhenVotingFinished).Append("\n");
            sb.Append("  IsVotingCorrectionEnabled: ").Append(IsVotingCorrectionEnabled).Append("\n");
            sb.Append("  IsWeightIncluded: ").Append(IsWeightIncluded).Append("\n");
            sb.Append("  IsMultipleVoting: ").Append(IsMultipleVoting).Append("\n");
            sb.Append("  MaxOfMultipleVote: ").Append(MaxOfMultipleVote).Append("\n");
            sb.Append("  HangVoteSetting: ").Append(HangVoteSetting).Append("\n");
            sb.Append("  Title: ").Append(Title).Append("\n");
            sb.Append("  Description: ").Append(Description).Append("\n");
            // The closing brace is followed by a newline, so consecutive dumps or nested blocks
            // each begin on a fresh line.
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Serializes through Json.NET with indentation. The DataMember names set the JSON
            // keys, StringEnumConverter writes the EnumMember strings, and nested settings become
            // nested objects. Because the default of each nullable type is null,
            // EmitDefaultValue=false removes only null members; for example, setting only
            // IsWeightIncluded to false and Title to "A" produces an object with exactly those two
            // keys.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The "as" cast turns null, and any object that is not a VotingAgendaItemData, into
            // null, which the typed overload rejects, so such comparisons return false instead of
            // throwing.
            return this.Equals(input as VotingAgendaItemData);
        }

        /// <summary>
        /// Returns true if VotingAgendaItemData instances are equal
        /// </summary>
        /// <param name="input">Instance of VotingAgendaItemData to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(VotingAgendaItemData input)
        {
            // A null argument is unequal to any instance. There is no reference-equality shortcut,
            // so comparing an instance with itself still walks every property.
            if (input == null)
                return false;

            // Each property is tested the same way: == first covers both sides null (or the same
            // reference, or equal nullable values), then Equals handles the remaining cases when
            // this side is non-null. VotingOptions uses SequenceEqual, which compares element by
            // element in order with each element's Equals, so [A, B] differs from [B, A], and an
            // empty list differs from a null one. Nested settings defer to their own Equals, and
            // string comparison is ordinal and case-sensitive. A false in any property
            // short-circuits the chain, so later properties are not read.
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
            // The repeated multiply by 59 exceeds int range after a few properties; the unchecked
            // block keeps that wraparound from throwing even in a build that enables overflow
            // checking.
            unchecked // Overflow is fine, just wrap
            {
                // Starts from 41 and folds in each non-null property as hash * 59 + propertyHash,
                // in a fixed order, so the position of a property affects the result. With only
                // Title set, the result is 41 * 59 + Title's hash, which is 2419 plus that hash.
                int hashCode = 41;
                // The list hash mirrors SequenceEqual: it seeds with 17 and folds each element in
                // order, using 0 for a null element. Two elements hashing to 3 and 5 give 17 * 59
                // + 3 = 1006, then 1006 * 59 + 5 = 59359, and the running value becomes 2419 +
                // 59359 = 61778. An empty list contributes 17, while a null list is skipped.
                if (this.VotingOptions != null)
                    hashCode = hashCode * 59 + this.VotingOptions.Aggregate(17, (h, o) => h * 59 + (o == null ? 0 : o.GetHashCode()));
                // A null property is skipped entirely, not counted as 0, so it neither adds a term
                // nor multiplies by 59. Nullable enums and numbers hash through their underlying
                // value.
                if (this.AbstainVoteType != null)
                    hashCode = hashCode * 59 + this.AbstainVoteType.GetHashCode();
                if (this.AbstainVotingOption != null)
                    hashCode = hashCode * 59 + this.AbstainVotingOption.GetHashCode();
                if (this.ParticipationType != null)
                    hashCode = hashCode * 59 + this.ParticipationType.GetHashCode();
                // Nested settings hash through their own GetHashCode; for VotingIndicationSettings
                // that is the same 41/59 scheme over its three properties, so settings that
                // compare equal also hash equal here.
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
                if (this.PrintWhenVotingFinished != null)
                    hashCode = hashCode * 59 + this.PrintWhenVotingFinished.GetHashCode();
                if (this.IsVotingCorrectionEnabled != null)
                    hashCode = hashCode * 59 + this.IsVotingCorrectionEnabled.GetHashCode();
                if (this.IsWeightIncluded != null)
                    hashCode = hashCode * 59 + this.IsWeightIncluded.GetHashCode();
                // The flags use bool's hash, so true and false contribute different terms, and
                // both differ from leaving the property null, which adds nothing.
                if (this.IsMultipleVoting != null)
                    hashCode = hashCode * 59 + this.IsMultipleVoting.GetHashCode();
                if (this.MaxOfMultipleVote != null)
                    hashCode = hashCode * 59 + this.MaxOfMultipleVote.GetHashCode();
                if (this.HangVoteSetting != null)
                    hashCode = hashCode * 59 + this.HangVoteSetting.GetHashCode();
                // string.GetHashCode is not guaranteed to stay the same across processes, so a
                // hash that includes Title or Description should be used only within one run, not
                // stored or sent.
                if (this.Title != null)
                    hashCode = hashCode * 59 + this.Title.GetHashCode();
                if (this.Description != null)
                    hashCode = hashCode * 59 + this.Description.GetHashCode();
                // Equal instances always produce the same value, because each property that Equals
                // compares feeds this hash in the same order. The reverse does not hold, so a hash
                // collision still needs an Equals check.
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // Yields an empty sequence, so validation through IValidatableObject reports no errors
            // for any instance, whether properties are null, out of range or mismatched. Because
            // the implementation is explicit, it can be reached only through the interface.
            yield break;
        }
    }

}
