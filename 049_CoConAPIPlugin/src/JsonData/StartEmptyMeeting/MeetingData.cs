/*
 * Response shape with a success flag, a meeting id and title, from and to strings, and three
 * integer settings for login and authentication.
 */
using SolnoRia.DataAccess;
using CoConAPIPlugin.JsonData;

namespace CoConAPIPlugin.JsonData.StartEmptyMeeting
{
    public class MeetingData
    {
        public bool Result { get; set; }
        public int MeetingId { get; set; }
        public string MeetingTitle { get; set; }
        public string NewMeetingFrom { get; set; }
        public string NewMeetingTo { get; set; }
        public int LoginMethod { get; set; }
        public int AuthenticationMode { get; set; }
        public int AuthenticationType { get; set; }
    }
}
