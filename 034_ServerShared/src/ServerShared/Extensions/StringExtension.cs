using System;

namespace ServerShared.Extensions
{
    public static class StringExtension
    {
        /// <summary>
        /// Compare two strings ignoring cases and null reference exception (If both are null, then it will return true too).
        /// </summary>
        /// <param name="source">Source string</param>
        /// <param name="target">Target string</param>
        /// <returns>True if equals, false if not</returns>
        public static bool EqualsIgnoreCase(this string source, string target)
        {
            // Null and empty count as equal here, which string.Equals alone would not do.
            if (string.IsNullOrEmpty(source) && string.IsNullOrEmpty(target))
            {
                return true;
            }

            // Invariant culture keeps the result independent of the current culture.
            return string.Equals(source, target, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
