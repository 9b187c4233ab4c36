/*
 * Data contract that wraps a recording state string for serialization.
 */
using System.Runtime.Serialization;

namespace CoCon.Recording.Models
{
    [DataContract]
    public class RecordingState
    {
        [DataMember]
        public string State { get; set; }
    }
}
