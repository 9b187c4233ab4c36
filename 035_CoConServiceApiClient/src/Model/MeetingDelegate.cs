/*
 * Describes a delegate as one meeting sees them, with name parts, a seat number, and nameplate and
 * picture references.
 */
namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's MeetingDelegate (016_CoConMeeting).
    /// </summary>
    public class MeetingDelegate
    {
        public string DelegateId { get; set; }

        /// <summary>
        /// MeetingDelegateId is kept apart from DelegateId. DelegateNameplateGenerated carries it
        /// as an int, while this type holds it as a string.
        /// </summary>
        public string MeetingDelegateId { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public int? SeatNumber { get; set; }

        public string NameplateLayoutId { get; set; }

        public string PictureId { get; set; }

        public string DefaultNameplateLayoutId { get; set; }
    }
}
