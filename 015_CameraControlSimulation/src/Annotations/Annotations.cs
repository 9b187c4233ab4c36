using System;
// ReSharper disable UnusedMember.Global
// ReSharper disable MemberCanBePrivate.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace CameraControlSimulation.Annotations
{
    /// <summary>
    /// Indicates that marked element should be localized or not.
    /// </summary>
    /// <example>
    /// <code>
    /// [LocalizationRequiredAttribute(true)]
    /// internal class Foo {
    ///   private string str = "my string"; // Warning: Localizable string
    /// }
    /// </code>
    /// </example>
    [AttributeUsage(AttributeTargets.All, Inherited = true, AllowMultiple = false)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        /// <summary>
        /// With no argument the attribute means localization is required.
        /// </summary>
        public LocalizationRequiredAttribute() : this(true)
        {
        }

        public LocalizationRequiredAttribute(bool required)
        {
            Required = required;
        }

        [UsedImplicitly]
        public bool Required { get; private set; }

        /// <summary>
        /// Two instances are equal when their Required flags match, regardless of identity.
        /// </summary>
        public override bool Equals(object obj)
        {
            var attribute = obj as LocalizationRequiredAttribute;
            return attribute != null && attribute.Required == Required;
        }

        public override int GetHashCode()
        {
            // Hashing stays on the base implementation, which for attributes is derived from field
            // values and is consistent with Required-based equality here.
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Indicates that marked method builds string by format pattern and (optional) arguments. 
    /// Parameter, which contains format string, should be given in constructor.
    /// format string should be in <see cref="string.Format(IFormatProvider,string,object[])"/>-like form
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class StringFormatMethodAttribute : Attribute
    {
        /// <summary>
        /// formatParameterName names the parameter holding the format string, e.g. "format" for a
        /// method Log(string format, params object[] args).
        /// </summary>
        public StringFormatMethodAttribute(string formatParameterName)
        {
            FormatParameterName = formatParameterName;
        }

        [UsedImplicitly]
        public string FormatParameterName { get; private set; }
    }

    /// <summary>
    /// Marks a string parameter that receives a member name of the caller, such as the property
    /// name passed to a change notification.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, Inherited = true, AllowMultiple = false)]
    public sealed class InvokerParameterNameAttribute : Attribute
    {
    }

    /// <summary>
    /// When applied to an attribute, specifies a requirement for any type marked
    /// with the attribute to implement or inherit specific type or types.
    /// </summary>
    /// <example>
    /// <code>
    /// [BaseTypeRequired(typeof(IComponent)] // Specify requirement
    /// public class ComponentAttribute : Attribute
    /// {}
    /// 
    /// [Component] // ComponentAttribute requires implementing IComponent interface
    /// public class MyComponent : IComponent
    /// {}
    /// </code>
    /// </example>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [BaseTypeRequired(typeof(Attribute))]
    public sealed class BaseTypeRequiredAttribute : Attribute
    {
        /// <summary>
        /// One base type per attribute use; AllowMultiple lets several be stacked to require more
        /// than one type.
        /// </summary>
        public BaseTypeRequiredAttribute(Type baseType)
        {
            BaseTypes = new[] {baseType};
        }

        public Type[] BaseTypes { get; private set; }
    }

    /// <summary>
    /// Marks a member that is used without a visible reference, such as through reflection.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = true, AllowMultiple = false)]
    public sealed class UsedImplicitlyAttribute : Attribute
    {
    }
}
