/*
 * Serializable list of seats with disabled dynamics, plus a flag that applies it to all seats at
 * once.
 */
using System.Runtime.Serialization;

namespace CoCon.AudioRouting.Models
{
    [DataContract]
    public class DelegateSeatsWithDisabledDynamicsModel
    {
        [DataMember]
        public int[] Seats { get; set; }

        [DataMember]
        public bool DisableDynamicsOfAllSeats { get; set; }
    }
}
