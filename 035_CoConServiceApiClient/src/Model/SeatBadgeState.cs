namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's SeatBadgeState (034_ServerShared).
    /// </summary>
    public class SeatBadgeState
    {
        public int? SeatNumber { get; set; }

        public string BadgeState { get; set; }
    }
}
