using System;
using System.Collections.Generic;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's DocumentsUpdated (016_CoConMeeting).
    /// </summary>
    public class DocumentsUpdated
    {
        public DateTime? TimeStamp { get; set; }

        public int? MeetingId { get; set; }

        public List<object> Documents { get; set; }
    }
}
