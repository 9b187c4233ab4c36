using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's DelegateNameplateGenerated (016_CoConMeeting).
    /// </summary>
    public class DelegateNameplateGenerated
    {
        public DateTime? TimeStamp { get; set; }

        public int? MeetingId { get; set; }

        public int? MeetingDelegateId { get; set; }
    }
}
