namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's DelegateSeatInfo (016_CoConMeeting).
    /// </summary>
    public class DelegateSeatInfo
    {
        public string DelegateId { get; set; }

        public int? SeatNumber { get; set; }
    }
}
