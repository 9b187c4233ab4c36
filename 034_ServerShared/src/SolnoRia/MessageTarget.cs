using System;
using System.Runtime.Serialization;

namespace SolnoRia
{
    /// <summary>
    /// Sender or receiver of a Message: an operator, delegate, group or interpreter by ID.
    /// </summary>
    [DataContract]
    public class MessageTarget
    {
        [DataMember]
        public String ID { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public MessageTargetType Type { get; set; }
    }
}
