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
    /// ApplicationEvent.
    /// </summary>
    [DataContract]
    public class ApplicationEvent :  IEquatable<ApplicationEvent>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationEvent" /> class.
        /// </summary>
        /// <param name="TimeStamp">TimeStamp.</param>
        public ApplicationEvent(DateTime? TimeStamp = default(DateTime?))
        {
            // A missing timestamp stays null; no current time is filled in.
            this.TimeStamp = TimeStamp;
        }
        
        /// <summary>
        /// Gets or Sets TimeStamp
        /// </summary>
        [DataMember(Name="timeStamp", EmitDefaultValue=false)]
        public DateTime? TimeStamp { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ApplicationEvent {\n");
            sb.Append("  TimeStamp: ").Append(TimeStamp).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // A null TimeStamp is left out of the JSON; any set value is written, including
            // DateTime.MinValue.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as ApplicationEvent);
        }

        /// <summary>
        /// Returns true if ApplicationEvent instances are equal
        /// </summary>
        /// <param name="input">Instance of ApplicationEvent to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ApplicationEvent input)
        {
            // A null argument is never equal, even when TimeStamp is null here too.
            if (input == null)
                return false;

            // Both null counts as equal; DateTime equality compares ticks only, so the same ticks
            // with different Kind are equal.
            return 
                (
                    this.TimeStamp == input.TimeStamp ||
                    (this.TimeStamp != null &&
                    this.TimeStamp.Equals(input.TimeStamp))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Unchecked lets the arithmetic wrap instead of throwing under checked builds.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                // With no timestamp the hash stays 41, and a null never adds to it.
                if (this.TimeStamp != null)
                    hashCode = hashCode * 59 + this.TimeStamp.GetHashCode();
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
            yield break;
        }
    }

}
