/*
 * Gives enum names in lower case and parses strings back case-insensitively with a fallback. For
 * example, "ACTIVE".Parse(x) yields a member named Active if T has one, and otherwise x.
 */
using System;

namespace CoCon.Framework.Connection
{
    public static class EnumExtensions
    {
        public static string GetName<T>(this T value) where T : struct
        {
            return Enum.GetName(typeof(T), value).ToLower();
        }

        public static T Parse<T>(this string value, T defaultValue) where T : struct
        {
            T parsed;
            return Enum.TryParse(value, true, out parsed) ? parsed : defaultValue;
        }
    }
}
