/*
 * A meeting listing entry with id, texts, start and end times, and state; unlike
 * JsonData.APIMeetingData, it has an end time and no layout field.
 */
using SolnoRia.DataAccess;
using CoConAPIPlugin.JsonData;

namespace CoConAPIPlugin.JsonData.GetAllMeetings
{
    public class APIMeetingData
    {
        public int Id { get; set; }

        public string Title { get; set; }
        public string Description { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string State { get; set; }
    }
}
