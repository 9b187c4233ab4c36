/*
 * Auto-floor state returned by the service: the channel, whether auto-floor is active, and the
 * source booth.
 */
using System.Runtime.Serialization;
using AutoMapper;

namespace CoCon.Interpretation.Models
{
    public class AutoFloorState
    {

        [DataMember]
        public int Channel { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public int Booth { get; set; }
    }
}
