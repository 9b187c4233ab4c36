using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace ServerShared.Helpers
{
    /// <summary>
    /// Turns enum values into display text, preferring their Description attribute.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Gets the text of the Description attribute assigned to the given enum value.
        /// Without such an attribute, the value's name is returned in title case,
        /// with underscores replaced by spaces.
        /// </summary>
        public static string Description(this Enum value)
        {
            // Get the type
            var type = value.GetType();

            // Get fieldinfo for this type
            var fieldInfo = type.GetField(value.ToString());

            // Get the Description attributes
            var attribs = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);

            // Return the first if there was a match.
            if (attribs.Any())
            {
                // The attribute array is filtered to DescriptionAttribute, so the cast succeeds;
                // the null-conditional only guards a null result.
                var descriptionAttribute = attribs.First() as DescriptionAttribute;
                return descriptionAttribute?.Description;
            }

            // Uses the current culture, so the fallback text can differ between machines with
            // different culture settings.
            var textInfo = CultureInfo.CurrentCulture.TextInfo;
            // Lower-casing first makes ToTitleCase capitalise all-caps names too, e.g.
            // WRONG_VERSION becomes "Wrong Version".
            return textInfo.ToTitleCase(textInfo.ToLower(value.ToString().Replace("_", " ")));
        }

        public static IEnumerable<KeyValuePair<string, string>> GetAllValuesAndDescriptions<TEnum>() where TEnum : struct, IComparable, IFormattable, IConvertible
        {
            // The generic constraint cannot restrict TEnum to enums, so non-enum structs are
            // rejected here at run time.
            if (!typeof(TEnum).IsEnum) throw new ArgumentException("TEnum must be an Enumeration type");

            // The key is the member name and the value is its display text; aliased values give
            // repeated entries.
            return Enum.GetValues(typeof(TEnum)).Cast<Enum>().Select(e => new KeyValuePair<string, string>(e.ToString(), Description(e)));
        }
    }
}
