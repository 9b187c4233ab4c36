/*
 * Plain data shapes for a meeting's groups, seat assignments and delegates, with delegates
 * referenced by string id.
 */
using System.Collections.Generic;

namespace CoCon.Meeting.Delegates
{
    public class MeetingGroup
    {
        public string Id { get; set; }
        public string MeetingGroupId { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public List<string> Delegates { get; set; }
    }

    public class DelegateSeatInfo
    {
        public string DelegateId { get; set; }
        public int SeatNumber { get; set; }
    }

    public class MeetingDelegate
    {
        public string DelegateId { get; set; }
        public string MeetingDelegateId { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Nullable, unlike DelegateSeatInfo.SeatNumber, so a delegate can be listed without a seat
        /// number.
        /// </summary>
        public int? SeatNumber { get; set; }
        public string NameplateLayoutId { get; set; }
        public string PictureId { get; set; }
        /// <summary>
        /// Kept alongside NameplateLayoutId, so the assigned layout and the default layout can
        /// differ.
        /// </summary>
        public string DefaultNameplateLayoutId { get; set; }
    }
}
