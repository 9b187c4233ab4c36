using System;

namespace SolnoRia.ClientFramework.Model
{
    /// <summary>
    /// The time span of an agenda item's session: from its start until its end, which an open session has not yet.
    /// </summary>
    public class CoConDuration
    {
        public CoConDuration(DateTime startTime, DateTime? endTime)
        {
            StartTime = startTime;
            EndTime = endTime;
        }

        public DateTime StartTime { get; set; }

        public DateTime? EndTime { get; set; }
    }
}
