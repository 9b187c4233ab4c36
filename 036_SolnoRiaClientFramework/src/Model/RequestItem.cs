using System;

namespace SolnoRia.ClientFramework.Model
{
    /// <summary>
    /// A speech request of a delegate for the printed or exported request list: who asked, when, and the place in
    /// the list; the list sorts by the time of the request.
    /// </summary>
    public class RequestItem : IComparable<RequestItem>
    {
        public RequestItem(string name, DateTime requestTime)
        {
            Name = name;
            RequestTime = requestTime;
        }

        public string Name { get; set; }

        public DateTime RequestTime { get; set; }

        public int Order { get; set; }

        public int CompareTo(RequestItem other) => RequestTime.CompareTo(other.RequestTime);
    }
}
