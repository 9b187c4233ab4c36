/*
 * Carries a meeting's id, title, description, start time, state and nameplate layout, with every
 * field except the id held as a string. The parameterless constructor leaves all properties at
 * their defaults for a serializer or an initializer; the other constructor copies its six
 * arguments unchanged.
 */
using SolnoRia.DataAccess;
using System.Web;

namespace CoConAPIPlugin.JsonData
{
    public class APIMeetingData
    {
        public int Id { get; set; }

        public string Title { get; set; }
        public string Description { get; set; }
        public string StartTime { get; set; }
        public string State { get; set; }
        public string Nameplate_Layout { get; set; }

        public APIMeetingData() { }

        public APIMeetingData(int id, string title, string description, string startTime, string state, string nameplate_Layout)
        {
            this.Id = id;
            this.Title = title;
            this.Description = description;
            this.StartTime = startTime;
            this.State = state;
            this.Nameplate_Layout = nameplate_Layout;
        }

    }
}
