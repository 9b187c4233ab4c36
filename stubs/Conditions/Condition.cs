// Stand-in for the Conditions library (not served by NuGet): Condition.Requires(value) and the two checks the
// synoptic domain calls, which throw ArgumentException-family exceptions naming the failed requirement.
using System;

namespace Conditions
{
    public static class Condition
    {
        public static ConditionValidator<T> Requires<T>(T value) => new ConditionValidator<T>(value);
    }

    public class ConditionValidator<T>
    {
        public ConditionValidator(T value) => Value = value;

        public T Value { get; }
    }

    public static class ValidatorExtensions
    {
        public static ConditionValidator<string> IsNotNullOrEmpty(this ConditionValidator<string> validator)
        {
            if (validator.Value == null)
                throw new ArgumentNullException("value", "value should not be null or an empty string.");
            if (validator.Value.Length == 0)
                throw new ArgumentException("value should not be null or an empty string.", "value");
            return validator;
        }

        public static ConditionValidator<int> IsGreaterThan(this ConditionValidator<int> validator, int minValue)
        {
            if (validator.Value <= minValue)
                throw new ArgumentOutOfRangeException("value", validator.Value, "value should be greater than " + minValue + ".");
            return validator;
        }
    }
}
