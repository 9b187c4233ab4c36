/*
 * Badge reader states; the EnumMember marks let these values serialize by name in DataContract
 * messages.
 */
using System.Runtime.Serialization;

namespace CoCon.Meeting.Events
{
    [DataContract]
    public enum BadgeState
    {
        [EnumMember]
        NoBadgeInserted,
        [EnumMember]
        WrongBadge,
        [EnumMember]
        CorrectBadge,
        [EnumMember]
        AuthorityBadge,
        [EnumMember]
        UnitLogout
    }
}
