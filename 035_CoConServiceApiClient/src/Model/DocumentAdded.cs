using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's DocumentAdded (016_CoConMeeting).
    /// </summary>
    public class DocumentAdded
    {
        public DateTime? TimeStamp { get; set; }

        public int? MeetingId { get; set; }

        public object Document { get; set; }
    }
}
