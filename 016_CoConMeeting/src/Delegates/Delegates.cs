/*
 * Event payloads about delegates in a meeting: info and picture updates, seating changes,
 * participant-list changes, and speaking starting or stopping. Each is a DataContract whose
 * DataMember properties form the serialized content. Most of them carry both the meeting id and
 * the delegate id as strings.
 */
using CoCon.Framework.Events.Application;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CoCon.Meeting.Delegates
{
    [DataContract]
    public class DelegateInfoUpdated : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }

        [DataMember]
        public string DelegateId { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }
    }

    [DataContract]
    public class DelegateSeatingChanged : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }

        [DataMember]
        public string DelegateId { get; set; }

        /// <summary>
        /// MeetingDelegateId is kept separate from DelegateId, matching the two ids on
        /// MeetingDelegate.
        /// </summary>
        [DataMember]
        public string MeetingDelegateId { get; set; }

        /// <summary>
        /// The seat number is a string here, while the speaking events carry it as an int.
        /// </summary>
        [DataMember]
        public string SeatNr { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string MiddleName { get; set; }

        [DataMember]
        public bool OnSeat { get; set; }

        [DataMember]
        public List<MeetingGroup> Groups { get; set; }
    }

    [DataContract]
    public class MeetingParticipantsChanged : ApplicationEvent
    {
        /// <summary>
        /// Carries only the meeting id, not the changed participants.
        /// </summary>
        [DataMember]
        public string MeetingId { get; set; }
    }

    [DataContract]
    public class DelegatePictureUpdated : ApplicationEvent
    {
        [DataMember]
        public string DelegateId { get; set; }

        [DataMember]
        public string DelegatePictureSourceId { get; set; }
    }

    [DataContract]
    public class DelegateStartedSpeaking : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }

        [DataMember]
        public string DelegateId { get; set; }

        [DataMember]
        public int SeatNumber { get; set; }
    }

    /// <summary>
    /// Has the same fields as DelegateStartedSpeaking; only the event type tells a start from a
    /// stop.
    /// </summary>
    [DataContract]
    public class DelegateStoppedSpeaking : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }

        [DataMember]
        public string DelegateId { get; set; }

        [DataMember]
        public int SeatNumber { get; set; }
    }
}
