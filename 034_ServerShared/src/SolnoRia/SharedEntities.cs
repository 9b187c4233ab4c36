/*
 * Defines serializable records for badge data and for a user's voting identity, including weight
 * and optional authorization ids.
 */
using System;
using System.Runtime.Serialization;

namespace SolnoRia
{
    [DataContract]
    public class BadgeInformation
    {
        [DataMember]
        public string BadgeNumber { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Party { get; set; }
        [DataMember]
        public string District { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        /// <summary>
        /// Held as a byte here, while UserInfo.VotingRight is a bool, so converting between the two
        /// needs an explicit mapping.
        /// </summary>
        [DataMember]
        public byte VotingRight { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public string Street { get; set; }
        [DataMember]
        public string PostalCode { get; set; }
        [DataMember]
        public string BirthDate { get; set; }
        [DataMember]
        public int DelegateId { get; set; }

        [DataMember]
        public bool Readable { get; set; }
        //for check in/out printing
        [DataMember]
        public DateTime BadgeValidFrom { get; set; }
        [DataMember]
        public DateTime BadgeValidUntil { get; set; }
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// Readable starts true for badges built with new. Deserialization does not run this
        /// constructor, so a received badge takes Readable from the stream.
        /// </summary>
        public BadgeInformation()
        {
            Readable = true;
        }
    }

    [DataContract]
    public class UserInfo
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int MeetingDelegateId { get; set; }
        [DataMember]
        public bool VotingRight { get; set; }
        [DataMember]
        public double Weight { get; set; } //voting / voice weight
        [DataMember]
        public int SystemUnitId { get; set; }
        [DataMember]
        public bool IsAuthorityVote { get; set; }

        [DataMember]
        public ServerShared.AuthorityRegistrationType Type { get; set; }

        /// <summary>
        /// Nullable ids: null means no authorized user or delegate is attached.
        /// </summary>
        [DataMember]
        public int? AuthorizedUserId { get; set; }

        [DataMember]
        public int? AuthorizedMeetingDelegateId { get; set; }

        /// <summary>
        /// The seat the vote comes from, on the server only.
        /// </summary>
        public Guid SeatId { get; set; }

    }
}
