/*
 * Declares an internal attribute that records nullability as a byte array on types, members,
 * parameters and return values.
 */
namespace System.Runtime.CompilerServices
{
    [CompilerGenerated]
    [Microsoft.CodeAnalysis.Embedded]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.GenericParameter | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        /// <summary>
        /// The single-flag form is wrapped in a one-element array, so readers always handle
        /// NullableFlags as an array.
        /// </summary>
        public NullableAttribute(byte flag)
        {
            NullableFlags = new byte[1] { flag };
        }

        public NullableAttribute(byte[] flags)
        {
            NullableFlags = flags;
        }
    }
}
