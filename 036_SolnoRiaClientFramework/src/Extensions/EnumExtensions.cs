using System;
using System.ComponentModel;
using System.Reflection;

namespace SolnoRia.ClientFramework.Extensions
{
	public static class EnumExtensions
	{
		/// <summary>
		/// Retrieve an enum value as it's lowercase string value
		/// </summary>
		/// <typeparam name="T">Enum type</typeparam>
		/// <param name="value">Enum value</param>
		/// <returns>Enum value in lowercase string value</returns>
		public static string GetName<T>(this T value) where T : struct
		{
			// Enum.GetName returns null for a value with no named member, so ToLower then throws.
			return Enum.GetName(typeof(T), value).ToLower();
		}

		/// <summary>
		/// Try Parse enum for a generic value
		/// </summary>
		/// <typeparam name="T">Enum type</typeparam>
		/// <param name="value">value to parse</param>
		/// <param name="defaultValue">What to return if parsing goes wrong</param>
		/// <returns>If parsed correctly <see cref="T"/> else <paramref name="defaultValue"/> </returns>
		public static T Parse<T>(this string value, T defaultValue) where T : struct
		{
			T result;
			// Parsing ignores case, and numeric strings are accepted even when they match no
			// defined member.
			return !Enum.TryParse(value, true, out result) ? defaultValue : result;
		}

        /// <summary>
        /// Inspects the attributes of an enum value and returns the string value of the
        /// <see cref="DescriptionAttribute"/> or an empty string if no <see cref="DescriptionAttribute"/> was found.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDescription(this Enum value)
        {
            string result = string.Empty;
            Type type = value.GetType();
            // A value with no single named member, such as a combination of flags, gives a null
            // name, so an empty string is returned.
            string name = Enum.GetName(type, value);
            if (name != null)
            {
                FieldInfo field = type.GetField(name);
                if (field != null)
                {
                    DescriptionAttribute attr =
                           Attribute.GetCustomAttribute(field,
                             typeof(DescriptionAttribute)) as DescriptionAttribute;
                    if (attr != null)
                    {
                        result = attr.Description;
                    }
                }
            }
            return result;
        }
    }
}
