using System;

namespace CoCon.Delegates.Models
{
    /// <summary>
    /// An authority (vote hand-over) a delegate gives or receives, for a meeting or a time period.
    /// </summary>
    public class DelegateAuthority
    {
        public int Id { get; set; }
        public string MeetingId { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string BadgeNumber { get; set; }
        public bool IsTimePeriod { get; set; }
    }
}
