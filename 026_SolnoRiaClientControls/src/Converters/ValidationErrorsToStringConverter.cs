/*
 * Joins the messages of a WPF validation error collection into one newline-separated string, and
 * can be used directly as a markup extension in XAML; conversion back is not supported.
 */
namespace SolnoRia.ClientControls.Converters
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Markup;

    [ValueConversion(typeof(ReadOnlyObservableCollection<ValidationError>), typeof(string))]
    public class ValidationErrorsToStringConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Each XAML use gets its own new instance.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new ValidationErrorsToStringConverter();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other value, including null, yields an empty string.
            var errors = value as ReadOnlyObservableCollection<ValidationError>;
            if (errors == null)
                return string.Empty;

            // Error contents that are not strings become null, which string.Join writes as empty
            // text, leaving a blank line.
            return string.Join("\n", errors.Select(e => e.ErrorContent as string).ToArray());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
