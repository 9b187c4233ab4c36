/*
 * A data contract for a text message with an id, one sender, a collection of receivers and a send
 * time. Nothing here fills in ID or TimeSent automatically.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace SolnoRia
{
    [DataContract]
    public class Message
    {
        [DataMember]
        public Guid ID { get; set; }

        [DataMember]
        public MessageTarget Sender { get; set; }

        [DataMember]
        public ICollection<MessageTarget> Receiver { get; set; }

        [DataMember]
        public String Content { get; set; }

        [DataMember]
        public DateTime TimeSent { get; set; }
    }
}
