/*
 * Holds one speech-timer record, carrying MeetingUserId and AgendaItemId, as thirteen nullable
 * settings and counters that are serialized through their DataMember names and compared by value.
 * The constructor only copies its optional arguments into the public properties, so any property
 * not passed stays null and nothing is checked or derived. Equals and GetHashCode walk the same
 * thirteen properties with the same null handling. A property added to the class therefore has to
 * be added to the constructor, ToString, Equals and GetHashCode together, or those members
 * disagree. The properties stay settable after construction, so an instance used as a dictionary
 * key or set member must not be changed while it is stored there.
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
    /// AgendaDelegateSpeechTimer.
    /// </summary>
    [DataContract]
    public class AgendaDelegateSpeechTimer :  IEquatable<AgendaDelegateSpeechTimer>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgendaDelegateSpeechTimer" /> class.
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
        /// <param name="MeetingUserId">MeetingUserId.</param>
        /// <param name="AgendaItemId">AgendaItemId.</param>
        /// <param name="ResetAfterTurnOff">ResetAfterTurnOff.</param>
        /// <param name="IndicationOnWarning">IndicationOnWarning.</param>
        public AgendaDelegateSpeechTimer(int? SpeechTime = default(int?), int? WarningTime = default(int?), bool? AutoSwitchOff = default(bool?), bool? IncludeChairman = default(bool?), bool? CanGoNegative = default(bool?), bool? CountDown = default(bool?), int? SpeechTimeUsed = default(int?), int? TotalSpeechTimeUsed = default(int?), bool? IsRunning = default(bool?), int? MeetingUserId = default(int?), int? AgendaItemId = default(int?), bool? ResetAfterTurnOff = default(bool?), bool? IndicationOnWarning = default(bool?))
        {
            // Each argument defaults to null, so new AgendaDelegateSpeechTimer() gives an instance
            // with every property null. With EmitDefaultValue=false, such properties are left out
            // of the serialized output. No range is enforced: negative times are stored as given.
            this.SpeechTime = SpeechTime;
            this.WarningTime = WarningTime;
            this.AutoSwitchOff = AutoSwitchOff;
            this.IncludeChairman = IncludeChairman;
            this.CanGoNegative = CanGoNegative;
            this.CountDown = CountDown;
            this.SpeechTimeUsed = SpeechTimeUsed;
            this.TotalSpeechTimeUsed = TotalSpeechTimeUsed;
            this.IsRunning = IsRunning;
            // The identifiers are stored like the other values, without checks, so null, zero or
            // negative ids are kept exactly as passed.
            this.MeetingUserId = MeetingUserId;
            this.AgendaItemId = AgendaItemId;
            this.ResetAfterTurnOff = ResetAfterTurnOff;
            this.IndicationOnWarning = IndicationOnWarning;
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
        /// Gets or Sets MeetingUserId
        /// </summary>
        [DataMember(Name="meetingUserId", EmitDefaultValue=false)]
        public int? MeetingUserId { get; set; }

        /// <summary>
        /// Gets or Sets AgendaItemId
        /// </summary>
        [DataMember(Name="agendaItemId", EmitDefaultValue=false)]
        public int? AgendaItemId { get; set; }

        /// <summary>
        /// Gets or Sets ResetAfterTurnOff
        /// </summary>
        [DataMember(Name="resetAfterTurnOff", EmitDefaultValue=false)]
        public bool? ResetAfterTurnOff { get; set; }

        /// <summary>
        /// Gets or Sets IndicationOnWarning
        /// </summary>
        [DataMember(Name="indicationOnWarning", EmitDefaultValue=false)]
        public bool? IndicationOnWarning { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a multi-line dump with one "  Name: value" line per property, in declaration
            // order. It is not JSON; ToJson produces that.
            var sb = new StringBuilder();
            sb.Append("class AgendaDelegateSpeechTimer {\n");
            // StringBuilder.Append on a null nullable adds nothing, so an unset SpeechTime prints
            // as "  SpeechTime: " with an empty value, while a set one prints the number, e.g. "
            // SpeechTime: 60".
            sb.Append("  SpeechTime: ").Append(SpeechTime).Append("\n");
            sb.Append("  WarningTime: ").Append(WarningTime).Append("\n");
            // Booleans print in .NET form, "True" or "False", so this text differs from the
            // lowercase true/false that ToJson writes.
            sb.Append("  AutoSwitchOff: ").Append(AutoSwitchOff).Append("\n");
            sb.Append("  IncludeChairman: ").Append(IncludeChairman).Append("\n");
            sb.Append("  CanGoNegative: ").Append(CanGoNegative).Append("\n");
            sb.Append("  CountDown: ").Append(CountDown).Append("\n");
            sb.Append("  SpeechTimeUsed: ").Append(SpeechTimeUsed).Append("\n");
            sb.Append("  TotalSpeechTimeUsed: ").Append(TotalSpeechTimeUsed).Append("\n");
            sb.Append("  IsRunning: ").Append(IsRunning).Append("\n");
            sb.Append("  MeetingUserId: ").Append(MeetingUserId).Append("\n");
            sb.Append("  AgendaItemId: ").Append(AgendaItemId).Append("\n");
            sb.Append("  ResetAfterTurnOff: ").Append(ResetAfterTurnOff).Append("\n");
            sb.Append("  IndicationOnWarning: ").Append(IndicationOnWarning).Append("\n");
            // Every line, including this closing one, ends in "\n" regardless of the platform
            // newline.
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Json.NET honours the DataContract and DataMember attributes, so keys are the
            // camelCase Name values and null properties are skipped. For example, new
            // AgendaDelegateSpeechTimer(SpeechTime: 60) serializes as an indented object whose
            // only key is "speechTime", with value 60.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast yields null for a null argument or an object of another type, and the
            // typed overload returns false for null. Comparing with a string or with null
            // therefore gives false instead of throwing.
            return this.Equals(input as AgendaDelegateSpeechTimer);
        }

        /// <summary>
        /// Returns true if AgendaDelegateSpeechTimer instances are equal
        /// </summary>
        /// <param name="input">Instance of AgendaDelegateSpeechTimer to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(AgendaDelegateSpeechTimer input)
        {
            // Guards the property reads below. A null input is never equal, even to an instance
            // whose properties are all null.
            if (input == null)
                return false;

            // Each clause is true when both sides are null or both hold the same value, because ==
            // on nullable value types compares the wrapped values. The && chain stops at the first
            // differing property, so SpeechTime 60 against 90 returns false without reading the
            // rest.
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
                    this.MeetingUserId == input.MeetingUserId ||
                    (this.MeetingUserId != null &&
                    this.MeetingUserId.Equals(input.MeetingUserId))
                ) && 
                (
                    this.AgendaItemId == input.AgendaItemId ||
                    (this.AgendaItemId != null &&
                    this.AgendaItemId.Equals(input.AgendaItemId))
                ) && 
                (
                    this.ResetAfterTurnOff == input.ResetAfterTurnOff ||
                    (this.ResetAfterTurnOff != null &&
                    this.ResetAfterTurnOff.Equals(input.ResetAfterTurnOff))
                ) && 
                (
                    this.IndicationOnWarning == input.IndicationOnWarning ||
                    (this.IndicationOnWarning != null &&
                    this.IndicationOnWarning.Equals(input.IndicationOnWarning))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Without unchecked, the repeated multiply-by-59 could raise OverflowException when
            // the project compiles with checked arithmetic. After about five non-null properties
            // the product passes int.MaxValue and wraps, possibly to a negative value.
            unchecked // Overflow is fine, just wrap
            {
                // Seed value. Each non-null property is then folded in as hash * 59 + its own
                // hash; with only SpeechTime = 60 set, the result is 41 * 59 + 60 = 2479, since an
                // int hashes to its own value.
                int hashCode = 41;
                // Null properties are skipped rather than folded in as 0. Two equal instances
                // share the same nulls, so they still produce the same hash.
                if (this.SpeechTime != null)
                    hashCode = hashCode * 59 + this.SpeechTime.GetHashCode();
                // Because nulls are skipped, instances with a value in different properties can
                // collide: only SpeechTime = 5 and only WarningTime = 5 both give 41 * 59 + 5 =
                // 2424. Equals still tells them apart.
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
                // Continuing the 2479 example, IsRunning = true gives 2479 * 59 + 1 = 146262,
                // since a bool hashes to 1 for true and 0 for false. IsRunning = false gives
                // 146261, while a null IsRunning leaves 2479.
                if (this.IsRunning != null)
                    hashCode = hashCode * 59 + this.IsRunning.GetHashCode();
                if (this.MeetingUserId != null)
                    hashCode = hashCode * 59 + this.MeetingUserId.GetHashCode();
                if (this.AgendaItemId != null)
                    hashCode = hashCode * 59 + this.AgendaItemId.GetHashCode();
                if (this.ResetAfterTurnOff != null)
                    hashCode = hashCode * 59 + this.ResetAfterTurnOff.GetHashCode();
                if (this.IndicationOnWarning != null)
                    hashCode = hashCode * 59 + this.IndicationOnWarning.GetHashCode();
                // Equals and this method cover the same thirteen properties with the same null
                // handling, so instances that are equal under Equals always return the same code
                // here.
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
            // Yields an empty sequence, so validation through IValidatableObject reports no errors
            // for any values, including nulls and negative times. As an explicit interface member,
            // it is reachable only through an IValidatableObject reference.
            yield break;
        }
    }

}
