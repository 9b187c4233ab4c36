/*
 * A WPF validation rule that accepts a template name only when it is a string that is not empty or
 * whitespace.
 */
using System.Globalization;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;

namespace SolnoRia.App.MeetingTool
{
    public class AdvancedSpeechTimerTemplateNameValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return new ValidationResult(!string.IsNullOrWhiteSpace(GetBoundValue(value) as string), string.Empty);
        }

        private object GetBoundValue(object value)
        {
            // At the updated-value steps WPF passes the BindingExpression itself, so the property
            // named by the binding path is read from the data item by reflection. This handles
            // only a single property name as the path.
            if (value is BindingExpression binding)
            {
                var d = binding.DataItem;
                var propName = binding.ParentBinding.Path.Path;
                return d.GetType().GetProperty(propName).GetValue(d, null);
            }
            else
            {
                return value;
            }
        }
    }
}
