/*
 * A data contract pairing a badge action with a microphone number and, optionally, badge
 * information.
 */
using System.Runtime.Serialization;

namespace SolnoRia
{
    [DataContract]
    public class BadgeObject
    {
        [DataMember]
        public int MicrophoneNum { get; set; }

        [DataMember]
        public BadgeAction Action { get; set; }

        [DataMember]
        public BadgeInformation Information { get; set; }

        public BadgeObject(BadgeAction action, int microphone, BadgeInformation info)
        {
            Action = action;
            MicrophoneNum = microphone;
            Information = info;
        }

        /// <summary>
        /// Leaves Information null.
        /// </summary>
        public BadgeObject(BadgeAction action, int microphone)
        {
            Action = action;
            MicrophoneNum = microphone;
        }
    }
}
