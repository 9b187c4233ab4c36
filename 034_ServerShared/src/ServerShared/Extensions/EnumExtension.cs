/*
 * Parses a string into enum T, ignoring case, and returns the given default whenever Enum.TryParse
 * fails, including on null.
 */
using System;

namespace ServerShared.Extensions
{
    public static class EnumExtension
    {
        public static T CastEnumerationValue<T>(this string value, T defaultValue) where T : struct
        {
            if (!Enum.TryParse(value, true, out T retval))
            {
                return defaultValue;
            }
            return retval;
        }
    }
}
