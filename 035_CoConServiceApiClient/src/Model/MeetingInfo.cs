namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's MeetingInfo (016_CoConMeeting): a meeting in a list.
    /// </summary>
    public class MeetingInfo
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public object Schedule { get; set; }

        public MeetingStateInfo State { get; set; }

        public int? NumberOfDelegates { get; set; }

        public bool? NameplateEnabled { get; set; }
    }
}
