using System;

namespace CoCon.Framework.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Parses a value of the central unit ("direct_access", "chairman") into T, ignoring case;
        /// a value T does not hold throws InvalidCastException.
        /// </summary>
        public static T CastEnumerationValue<T>(this string value) where T : struct
        {
            if (!Enum.TryParse(value, true, out T result))
                throw new InvalidCastException("Unable to parse enum value " + value + " to enum of type " + typeof(T).FullName);
            return result;
        }
    }
}
