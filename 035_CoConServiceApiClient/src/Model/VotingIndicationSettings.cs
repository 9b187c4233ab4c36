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
    /// VotingIndicationSettings
    /// </summary>
    [DataContract]
    public class VotingIndicationSettings :  IEquatable<VotingIndicationSettings>, IValidatableObject
    {
        /// <summary>
        /// Defines Type
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum TypeEnum
        {
            /// <summary>
            /// Enum None for "none"
            /// </summary>
            [EnumMember(Value = "none")]
            None = 1,
            
            /// <summary>
            /// Enum Indication for "indication"
            /// </summary>
            [EnumMember(Value = "indication")]
            Indication = 2,
            
            /// <summary>
            /// Enum RealVote for "realVote"
            /// </summary>
            [EnumMember(Value = "realVote")]
            RealVote = 3        }

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [DataMember(Name="type", EmitDefaultValue=false)]
        public TypeEnum? Type { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="VotingIndicationSettings" /> class.
        /// </summary>
        /// <param name="Type">Type.</param>
        /// <param name="IsEnabledForOperator">IsEnabledForOperator.</param>
        /// <param name="IsEnabledForSignage">IsEnabledForSignage.</param>
        public VotingIndicationSettings(TypeEnum? Type = default(TypeEnum?), bool? IsEnabledForOperator = default(bool?), bool? IsEnabledForSignage = default(bool?))
        {
            // All three values are optional and default to null, which means "not set". A null
            // value is omitted from the serialized JSON, not sent as false.
            this.Type = Type;
            this.IsEnabledForOperator = IsEnabledForOperator;
            this.IsEnabledForSignage = IsEnabledForSignage;
        }
        
        /// <summary>
        /// Gets or Sets IsEnabledForOperator
        /// </summary>
        [DataMember(Name="isEnabledForOperator", EmitDefaultValue=false)]
        public bool? IsEnabledForOperator { get; set; }

        /// <summary>
        /// Gets or Sets IsEnabledForSignage
        /// </summary>
        [DataMember(Name="isEnabledForSignage", EmitDefaultValue=false)]
        public bool? IsEnabledForSignage { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // This is a debugging text, not the wire format. Null values print as empty text, and
            // Type prints its C# member name, for example "RealVote", rather than "realVote".
            var sb = new StringBuilder();
            sb.Append("class VotingIndicationSettings {\n");
            // The enum members start at 1, so the default 0 matches no named member. The nullable
            // type carries "unset" as null instead.
            sb.Append("  Type: ").Append(Type).Append("\n");
            sb.Append("  IsEnabledForOperator: ").Append(IsEnabledForOperator).Append("\n");
            sb.Append("  IsEnabledForSignage: ").Append(IsEnabledForSignage).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // The DataMember names become the JSON keys, and null properties are dropped because
            // of EmitDefaultValue=false. Type is written as its EnumMember string through
            // StringEnumConverter.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Any non-VotingIndicationSettings argument, including null, becomes null through the
            // cast and therefore compares unequal.
            return this.Equals(input as VotingIndicationSettings);
        }

        /// <summary>
        /// Returns true if VotingIndicationSettings instances are equal
        /// </summary>
        /// <param name="input">Instance of VotingIndicationSettings to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(VotingIndicationSettings input)
        {
            // Comparing with null returns false rather than throwing.
            if (input == null)
                return false;

            // Two null values of the same property count as equal. A set value never equals an
            // unset one, so false and null are different.
            return 
                (
                    this.Type == input.Type ||
                    (this.Type != null &&
                    this.Type.Equals(input.Type))
                ) && 
                (
                    this.IsEnabledForOperator == input.IsEnabledForOperator ||
                    (this.IsEnabledForOperator != null &&
                    this.IsEnabledForOperator.Equals(input.IsEnabledForOperator))
                ) && 
                (
                    this.IsEnabledForSignage == input.IsEnabledForSignage ||
                    (this.IsEnabledForSignage != null &&
                    this.IsEnabledForSignage.Equals(input.IsEnabledForSignage))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The unchecked block lets the multiply and add wrap around silently on overflow
            // instead of throwing.
            unchecked // Overflow is fine, just wrap
            {
                // With all three properties null the result is the seed, 41. With only Type set to
                // Indication (underlying value 2), it is 41*59 + 2 = 2421.
                int hashCode = 41;
                if (this.Type != null)
                    hashCode = hashCode * 59 + this.Type.GetHashCode();
                if (this.IsEnabledForOperator != null)
                    hashCode = hashCode * 59 + this.IsEnabledForOperator.GetHashCode();
                if (this.IsEnabledForSignage != null)
                    hashCode = hashCode * 59 + this.IsEnabledForSignage.GetHashCode();
                // Equals and this method cover the same three properties. Keep the two in step
                // when a property is added.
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
            // No property is checked, so this object always passes validation.
            yield break;
        }
    }

}
