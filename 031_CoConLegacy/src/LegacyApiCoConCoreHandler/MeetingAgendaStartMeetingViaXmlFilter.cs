/*
 * Matches only when both the Model is "Meeting_Agenda" and the Method is
 * "StartMeetingViaXMLimport". Each side is lowercased before comparing, so a path like
 * "meeting_agenda/startmeetingviaxmlimport" also qualifies.
 */
using CoCon.Meeting;
using CoCon.Meeting.Models;
using Newtonsoft.Json;
using CoCon.Legacy.LegacyApiHandler;

namespace CoCon.Legacy.LegacyApiCoConCoreHandler
{
    public class MeetingAgendaStartMeetingViaXmlFilter : IRouterFilter
    {
        static readonly string Model = "Meeting_Agenda";
        static readonly string Method = "StartMeetingViaXMLimport";

        public bool CanBeHandled(LegacyApiRequest legacyApiRequest)
        {
            if (Model.ToLower().Equals(legacyApiRequest.Model.ToLower()) &&
                Method.ToLower().Equals(legacyApiRequest.Method.ToLower()))
            {
                return true;
            }
            return false;
        }
    }
}
