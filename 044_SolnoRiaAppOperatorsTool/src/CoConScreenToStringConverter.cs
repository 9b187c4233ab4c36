using System;
using System.Globalization;
using System.Windows.Data;
using SolnoRia.ClientFramework.Service;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.App.OperatorsTool
{
    
    /// <summary>Defines a converter for the selected <see cref="CoConScreen"/>.</summary>
    [ValueConversion(typeof(CoConScreen), typeof(string))]
    public class CoConScreenToStringConverter : IValueConverter
    {
        /// <summary>
        /// These fields only receive the most recently resolved text; every call resolves again, so
        /// nothing is cached between conversions.
        /// </summary>
        private string home;
        private string discussion;
        private string agenda;
        private string delegates;
        private string voting;
        private string documents;
        private string messages;
        private string web;
        private string services;
        private string configuration;
        private string intercom;

        /// <summary>Converts a value.</summary>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Every failure, including a value that cannot be cast to CoConScreen, falls into the
            // catch and returns an empty string rather than failing the binding.
            try
            {
                // A null screen shows an empty label instead of throwing on the cast.
                if (value == null)
                    return "";
                // The cast requires a boxed CoConScreen; any other type throws and ends up in the
                // catch.
                switch ((CoConScreen)value)
                {
                    case CoConScreen.Home:
                        new LocTextExtension("Localization:Clients:Home").ResolveLocalizedValue(out home);
                        return home;
                    case CoConScreen.Discussion:
                        new LocTextExtension("Localization:Clients:Discussion").ResolveLocalizedValue(out discussion);
                        return discussion;
                    case CoConScreen.Agenda:
                        new LocTextExtension("Localization:Clients:Agenda").ResolveLocalizedValue(out agenda);
                        return agenda;
                    case CoConScreen.Delegates:
                        new LocTextExtension("Localization:Clients:Delegates").ResolveLocalizedValue(out delegates);
                        return delegates;
                    case CoConScreen.Voting:
                        new LocTextExtension("Localization:Clients:Voting").ResolveLocalizedValue(out voting);
                        return voting;
                    // Messages uses the "Message" key, so that key name differs from the enum name.
                    case CoConScreen.Documents:
                        new LocTextExtension("Localization:Clients:Documents").ResolveLocalizedValue(out documents);
                        return documents;
                    case CoConScreen.Messages:
                        new LocTextExtension("Localization:Clients:Message").ResolveLocalizedValue(out messages);
                        return messages;
                    case CoConScreen.Web:
                        new LocTextExtension("Localization:Clients:Web").ResolveLocalizedValue(out web);
                        return web;
                    case CoConScreen.Services:
                        new LocTextExtension("Localization:Clients:Services").ResolveLocalizedValue(out services);
                        return services;
                    case CoConScreen.Configuration:
                        new LocTextExtension("Localization:Clients:Configuration").ResolveLocalizedValue(out configuration);
                        return configuration;
                    case CoConScreen.Intercom:
                        new LocTextExtension("Localization:Clients:Intercom").ResolveLocalizedValue(out intercom);
                        return intercom;
                    // A screen value with no case here gets an empty label, so a new enum member
                    // needs its own case and key.
                    default:
                        return "";
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>Converts a value.</summary>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <exception cref="NotImplementedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; a two-way binding would throw here.
            throw new NotImplementedException();
        }
    }
}
