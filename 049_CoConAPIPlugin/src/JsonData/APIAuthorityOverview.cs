/*
 * Builds flat, string-valued shapes for API answers from data-layer and service-client objects.
 * APIAuthorityOverview copies an authority and looks up both delegates' display names in a
 * supplied list, and APICoConService copies a service's id and name. Two enums name unit states
 * and agenda types.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CoConServiceApiClient.Model;
using SolnoRia.DataAccess;

namespace CoConAPIPlugin.JsonData
{
    /// <summary>
    /// An authority (a vote handed from one delegate to another) with the two delegates' names.
    /// </summary>
    public class APIAuthorityOverview
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string MeetingId { get; set; }
        public string BadgeNumber { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string DelegateFromId { get; set; }
        public string DelegateFrom { get; set; }
        public string DelegateToId { get; set; }
        public string DelegateTo { get; set; }

        public APIAuthorityOverview(AuthorityInfo authority, List<User> delegates)
        {
            Id = authority.Id;
            Type = authority.Type?.ToString();
            MeetingId = authority.MeetingId;
            BadgeNumber = authority.BadgeNumber;
            // Invariant culture keeps the slash separators and digits fixed whatever the server's
            // locale; the pattern gives a four-digit year and a 24-hour clock. A missing time
            // stays null rather than becoming text.
            StartTime = authority.StartTime?.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
            EndTime = authority.EndTime?.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
            DelegateFromId = authority.DelegateFromId;
            DelegateFrom = NameOf(delegates, authority.DelegateFromId);
            DelegateToId = authority.DelegateToId;
            DelegateTo = NameOf(delegates, authority.DelegateToId);
        }

        /// <summary>
        /// Searches the list in order, comparing each delegate's Id as text with id, and the first
        /// match wins. FirstName and Name are joined with one space, skipping null or empty parts,
        /// so a delegate with only a Name gives just that Name and one with neither gives an empty
        /// string. A null list or no match gives null.
        /// </summary>
        private static string NameOf(List<User> delegates, string id)
        {
            var user = delegates?.FirstOrDefault(d => d.Id.ToString() == id);
            return user == null ? null : string.Join(" ", new[] { user.FirstName, user.Name }.Where(n => !string.IsNullOrEmpty(n)));
        }
    }

    public class APICoConService
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public APICoConService(ConferenceService service)
        {
            Id = service.Id;
            Name = service.Name;
        }
    }

    /// <summary>A unit's state in the API's unit events.</summary>
    public enum UnitStateForAPI
    {
        /// <summary>
        /// No explicit values are given, so Online is 0 and Offline is 1; reordering the members
        /// changes any numeric form.
        /// </summary>
        Online,
        Offline
    }

    /// <summary>The agenda item types an API client adds (AddNewAgendaItem's Type).</summary>
    public enum APIAgendaType
    {
        /// <summary>
        /// By declaration order Discussion is 0, Lecture 1 and Voting 2.
        /// </summary>
        Discussion,
        Lecture,
        Voting
    }
}
