/*
 * Declares an empty internal marker attribute that the nullable attributes are tagged with; it may
 * be applied once per target and is not inherited.
 */
namespace Microsoft.CodeAnalysis
{
    #pragma warning disable 436
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate | global::System.AttributeTargets.Module | global::System.AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    internal sealed class EmbeddedAttribute : global::System.Attribute
    {
    }
}
