/*
 * Holds one speech-timer record, carrying MeetingGroupId and AgendaItemId, as twelve nullable
 * settings and counters. It is shaped like AgendaDelegateSpeechTimer, but has MeetingGroupId and
 * CountForEverySpeaker where that type has MeetingUserId, ResetAfterTurnOff and
 * IndicationOnWarning. The constructor copies optional arguments straight into settable
 * properties, ToString and ToJson render them, and Equals and GetHashCode compare and hash the
 * same twelve properties in the same order. The two timer classes share no base class, so a group
 * timer never equals a delegate timer even when their common properties match. Values are stored
 * without checks, and changing a property changes the hash, so an instance held as a key must be
 * left unchanged.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// AgendaGroupSpeechTimer.
    /// </summary>
    [DataContract]
    public class AgendaGroupSpeechTimer :  IEquatable<AgendaGroupSpeechTimer>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgendaGroupSpeechTimer" /> class.
        /// </summary>
        /// <param name="SpeechTime">SpeechTime.</param>
        /// <param name="WarningTime">WarningTime.</param>
        /// <param name="AutoSwitchOff">AutoSwitchOff.</param>
        /// <param name="IncludeChairman">IncludeChairman.</param>
        /// <param name="CanGoNegative">CanGoNegative.</param>
        /// <param name="CountDown">CountDown.</param>
        /// <param name="SpeechTimeUsed">SpeechTimeUsed.</param>
        /// <param name="TotalSpeechTimeUsed">TotalSpeechTimeUsed.</param>
        /// <param name="IsRunning">IsRunning.</param>
        /// <param name="MeetingGroupId">MeetingGroupId.</param>
        /// <param name="CountForEverySpeaker">CountForEverySpeaker.</param>
        /// <param name="AgendaItemId">AgendaItemId.</param>
        public AgendaGroupSpeechTimer(int? SpeechTime = default(int?), int? WarningTime = default(int?), bool? AutoSwitchOff = default(bool?), bool? IncludeChairman = default(bool?), bool? CanGoNegative = default(bool?), bool? CountDown = default(bool?), int? SpeechTimeUsed = default(int?), int? TotalSpeechTimeUsed = default(int?), bool? IsRunning = default(bool?), int? MeetingGroupId = default(int?), bool? CountForEverySpeaker = default(bool?), int? AgendaItemId = default(int?))
        {
            // Arguments all default to null, so an omitted one leaves its property null and,
            // through EmitDefaultValue=false, absent from the JSON. Nothing checks that
            // SpeechTimeUsed stays within SpeechTime or that any time is non-negative.
            this.SpeechTime = SpeechTime;
            this.WarningTime = WarningTime;
            this.AutoSwitchOff = AutoSwitchOff;
            this.IncludeChairman = IncludeChairman;
            this.CanGoNegative = CanGoNegative;
            this.CountDown = CountDown;
            this.SpeechTimeUsed = SpeechTimeUsed;
            this.TotalSpeechTimeUsed = TotalSpeechTimeUsed;
            this.IsRunning = IsRunning;
            // MeetingGroupId and CountForEverySpeaker are the members that set this type apart
            // from the delegate timer. They are stored as given, like the rest.
            this.MeetingGroupId = MeetingGroupId;
            this.CountForEverySpeaker = CountForEverySpeaker;
            this.AgendaItemId = AgendaItemId;
        }
        
        /// <summary>
        /// Gets or Sets SpeechTime
        /// </summary>
        [DataMember(Name="speechTime", EmitDefaultValue=false)]
        public int? SpeechTime { get; set; }

        /// <summary>
        /// Gets or Sets WarningTime
        /// </summary>
        [DataMember(Name="warningTime", EmitDefaultValue=false)]
        public int? WarningTime { get; set; }

        /// <summary>
        /// Gets or Sets AutoSwitchOff
        /// </summary>
        [DataMember(Name="autoSwitchOff", EmitDefaultValue=false)]
        public bool? AutoSwitchOff { get; set; }

        /// <summary>
        /// Gets or Sets IncludeChairman
        /// </summary>
        [DataMember(Name="includeChairman", EmitDefaultValue=false)]
        public bool? IncludeChairman { get; set; }

        /// <summary>
        /// Gets or Sets CanGoNegative
        /// </summary>
        [DataMember(Name="canGoNegative", EmitDefaultValue=false)]
        public bool? CanGoNegative { get; set; }

        /// <summary>
        /// Gets or Sets CountDown
        /// </summary>
        [DataMember(Name="countDown", EmitDefaultValue=false)]
        public bool? CountDown { get; set; }

        /// <summary>
        /// Gets or Sets SpeechTimeUsed
        /// </summary>
        [DataMember(Name="speechTimeUsed", EmitDefaultValue=false)]
        public int? SpeechTimeUsed { get; set; }

        /// <summary>
        /// Gets or Sets TotalSpeechTimeUsed
        /// </summary>
        [DataMember(Name="totalSpeechTimeUsed", EmitDefaultValue=false)]
        public int? TotalSpeechTimeUsed { get; set; }

        /// <summary>
        /// Gets or Sets IsRunning
        /// </summary>
        [DataMember(Name="isRunning", EmitDefaultValue=false)]
        public bool? IsRunning { get; set; }

        /// <summary>
        /// Gets or Sets MeetingGroupId
        /// </summary>
        [DataMember(Name="meetingGroupId", EmitDefaultValue=false)]
        public int? MeetingGroupId { get; set; }

        /// <summary>
        /// Gets or Sets CountForEverySpeaker
        /// </summary>
        [DataMember(Name="countForEverySpeaker", EmitDefaultValue=false)]
        public bool? CountForEverySpeaker { get; set; }

        /// <summary>
        /// Gets or Sets AgendaItemId
        /// </summary>
        [DataMember(Name="agendaItemId", EmitDefaultValue=false)]
        public int? AgendaItemId { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Produces the same "  Name: value" line format as the delegate timer for twelve
            // properties. A null value leaves the text after the colon empty, e.g. "
            // MeetingGroupId: " when no group is set.
            var sb = new StringBuilder();
            sb.Append("class AgendaGroupSpeechTimer {\n");
            sb.Append("  SpeechTime: ").Append(SpeechTime).Append("\n");
            sb.Append("  WarningTime: ").Append(WarningTime).Append("\n");
            sb.Append("  AutoSwitchOff: ").Append(AutoSwitchOff).Append("\n");
            sb.Append("  IncludeChairman: ").Append(IncludeChairman).Append("\n");
            sb.Append("  CanGoNegative: ").Append(CanGoNegative).Append("\n");
            sb.Append("  CountDown: ").Append(CountDown).Append("\n");
            sb.Append("  SpeechTimeUsed: ").Append(SpeechTimeUsed).Append("\n");
            sb.Append("  TotalSpeechTimeUsed: ").Append(TotalSpeechTimeUsed).Append("\n");
            sb.Append("  IsRunning: ").Append(IsRunning).Append("\n");
            sb.Append("  MeetingGroupId: ").Append(MeetingGroupId).Append("\n");
            // A set flag appears as "True" or "False", the .NET bool text, not the lowercase JSON
            // form.
            sb.Append("  CountForEverySpeaker: ").Append(CountForEverySpeaker).Append("\n");
            sb.Append("  AgendaItemId: ").Append(AgendaItemId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Json.NET honours the DataContract attributes, so the output uses names such as
            // "meetingGroupId" and omits null properties. An instance built with MeetingGroupId: 3
            // and CountForEverySpeaker: false writes both keys, because false is a set value, not
            // the null default of bool?.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // An argument that is null or not an AgendaGroupSpeechTimer becomes null here and
            // compares as false. This includes an AgendaDelegateSpeechTimer with matching values.
            return this.Equals(input as AgendaGroupSpeechTimer);
        }

        /// <summary>
        /// Returns true if AgendaGroupSpeechTimer instances are equal
        /// </summary>
        /// <param name="input">Instance of AgendaGroupSpeechTimer to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(AgendaGroupSpeechTimer input)
        {
            // Returns before the property reads, so no instance equals null.
            if (input == null)
                return false;

            // Compares property by property in declaration order. It returns false at the first
            // pair where one side is null and the other set, or both are set to different values.
            // Two instances built with no arguments are equal, because every pair is null on both
            // sides.
            return 
                (
                    this.SpeechTime == input.SpeechTime ||
                    (this.SpeechTime != null &&
                    this.SpeechTime.Equals(input.SpeechTime))
                ) && 
                (
                    this.WarningTime == input.WarningTime ||
                    (this.WarningTime != null &&
                    this.WarningTime.Equals(input.WarningTime))
                ) && 
                (
                    this.AutoSwitchOff == input.AutoSwitchOff ||
                    (this.AutoSwitchOff != null &&
                    this.AutoSwitchOff.Equals(input.AutoSwitchOff))
                ) && 
                (
                    this.IncludeChairman == input.IncludeChairman ||
                    (this.IncludeChairman != null &&
                    this.IncludeChairman.Equals(input.IncludeChairman))
                ) && 
                (
                    this.CanGoNegative == input.CanGoNegative ||
                    (this.CanGoNegative != null &&
                    this.CanGoNegative.Equals(input.CanGoNegative))
                ) && 
                (
                    this.CountDown == input.CountDown ||
                    (this.CountDown != null &&
                    this.CountDown.Equals(input.CountDown))
                ) && 
                (
                    this.SpeechTimeUsed == input.SpeechTimeUsed ||
                    (this.SpeechTimeUsed != null &&
                    this.SpeechTimeUsed.Equals(input.SpeechTimeUsed))
                ) && 
                (
                    this.TotalSpeechTimeUsed == input.TotalSpeechTimeUsed ||
                    (this.TotalSpeechTimeUsed != null &&
                    this.TotalSpeechTimeUsed.Equals(input.TotalSpeechTimeUsed))
                ) && 
                (
                    this.IsRunning == input.IsRunning ||
                    (this.IsRunning != null &&
                    this.IsRunning.Equals(input.IsRunning))
                ) && 
                (
                    this.MeetingGroupId == input.MeetingGroupId ||
                    (this.MeetingGroupId != null &&
                    this.MeetingGroupId.Equals(input.MeetingGroupId))
                ) && 
                (
                    this.CountForEverySpeaker == input.CountForEverySpeaker ||
                    (this.CountForEverySpeaker != null &&
                    this.CountForEverySpeaker.Equals(input.CountForEverySpeaker))
                ) && 
                (
                    this.AgendaItemId == input.AgendaItemId ||
                    (this.AgendaItemId != null &&
                    this.AgendaItemId.Equals(input.AgendaItemId))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // unchecked lets the running hash wrap past int.MaxValue instead of raising
            // OverflowException under a checked build, which happens once several properties are
            // set.
            unchecked // Overflow is fine, just wrap
            {
                // Seed value. Each non-null property is folded in as hash * 59 + its own hash, so
                // the position of a property in this sequence affects the result.
                int hashCode = 41;
                // Null properties are skipped, and equal instances share the same nulls, so equal
                // instances still get equal hashes.
                if (this.SpeechTime != null)
                    hashCode = hashCode * 59 + this.SpeechTime.GetHashCode();
                if (this.WarningTime != null)
                    hashCode = hashCode * 59 + this.WarningTime.GetHashCode();
                if (this.AutoSwitchOff != null)
                    hashCode = hashCode * 59 + this.AutoSwitchOff.GetHashCode();
                if (this.IncludeChairman != null)
                    hashCode = hashCode * 59 + this.IncludeChairman.GetHashCode();
                if (this.CanGoNegative != null)
                    hashCode = hashCode * 59 + this.CanGoNegative.GetHashCode();
                if (this.CountDown != null)
                    hashCode = hashCode * 59 + this.CountDown.GetHashCode();
                if (this.SpeechTimeUsed != null)
                    hashCode = hashCode * 59 + this.SpeechTimeUsed.GetHashCode();
                if (this.TotalSpeechTimeUsed != null)
                    hashCode = hashCode * 59 + this.TotalSpeechTimeUsed.GetHashCode();
                if (this.IsRunning != null)
                    hashCode = hashCode * 59 + this.IsRunning.GetHashCode();
                // If MeetingGroupId = 3 is the only set property so far, this step gives 41 * 59 +
                // 3 = 2422, since an int hashes to its own value.
                if (this.MeetingGroupId != null)
                    hashCode = hashCode * 59 + this.MeetingGroupId.GetHashCode();
                // Continuing that example, CountForEverySpeaker = false gives 2422 * 59 + 0 =
                // 142898, while a null flag leaves 2422. False and null therefore hash
                // differently, matching Equals, which treats them as different.
                if (this.CountForEverySpeaker != null)
                    hashCode = hashCode * 59 + this.CountForEverySpeaker.GetHashCode();
                if (this.AgendaItemId != null)
                    hashCode = hashCode * 59 + this.AgendaItemId.GetHashCode();
                // Both methods cover the same twelve properties, so equal instances always return
                // the same code. Unequal ones may collide: only SpeechTime = 5 and only
                // WarningTime = 5 both give 2424.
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
            // Empty iterator, so no rule is enforced on any property and validation through the
            // interface passes every instance, even one with all properties null.
            yield break;
        }
    }

}
