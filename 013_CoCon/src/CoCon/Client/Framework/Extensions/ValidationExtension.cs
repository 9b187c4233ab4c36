/*
 * Validates a candidate value against the data annotation attributes of a named property and
 * throws a ValidationException carrying only the first error message. The value passed in is
 * checked, not the property's current value.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CoCon.Client.Framework.Extensions {
    public static class ValidationExtension {
        public static void ValidateProperty(this object entity, string propName, object value) {
            List<ValidationResult> results = new List<ValidationResult>();
            ValidationContext context = new ValidationContext(entity) { MemberName = propName };
            Validator.TryValidateProperty(value, context, results);
            if (results.Count > 0) {
                throw new ValidationException(results[0].ErrorMessage);
            }
        }
    }
}
