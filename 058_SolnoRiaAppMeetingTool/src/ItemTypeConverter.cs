using SolnoRia.ClientFramework.Service;
using System;
using System.Globalization;
using System.Windows.Data;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.App.MeetingTool
{
    /// <summary>
    /// Converts an TreeItem from the agendatree to a string used as a description for the item
    /// </summary>
    public class ItemTypeConverter : IValueConverter
    {

        /// <summary>
        /// Converts an TreeItem
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType,
        object parameter, System.Globalization.CultureInfo culture)
        {

            string text;

            if (value is Meeting) {
                // ResolveLocalizedValue fills text for the current UI culture; the key must exist
                // in the Clients resource.
                new LocTextExtension("Localization:Clients:Meeting").ResolveLocalizedValue(out text);
                return text.ToUpper();
            }
                
            // Meeting and Agenda captions are upper-cased, item captions lower-cased, so headers
            // stand apart from entries in the tree.
            if (value is Agenda)
            {
                new LocTextExtension("Localization:Clients:Agenda").ResolveLocalizedValue(out text);
                return text.ToUpper();
            }

            if (value is LecturerAgendaItem)
            {
                new LocTextExtension("Localization:Clients:Lecturer").ResolveLocalizedValue(out text);
                return text.ToLower();
            }

            if (value is VotingAgendaItem)
            {
                new LocTextExtension("Localization:Clients:Voting").ResolveLocalizedValue(out text);
                return text.ToLower();
            }

            // Must stay after the LecturerAgendaItem and VotingAgendaItem checks, since an
            // AgendaItem match here would otherwise catch them first if they derive from it.
            if (value is AgendaItem)
            {
                new LocTextExtension("Localization:Clients:Discussion").ResolveLocalizedValue(out text);
                return text.ToLower();
            }

            // Unknown types and null values give an empty caption rather than an exception, so the
            // binding shows nothing.
            return "";

        }

        /// <summary>
        /// Not supported
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        /// <exception cref="NotSupportedException"></exception>
        public object ConvertBack(object value, Type targetType,
        object parameter, CultureInfo culture)
        {
            // One-way conversion only; captions cannot be mapped back to tree items.
            throw new NotSupportedException();
        }

    }
}
