/*
 * A data contract for a request of service ServiceId from a seat and system unit, together with
 * its current status.
 */
using System.Runtime.Serialization;

namespace SolnoRia
{
    [DataContract]
    public class ServiceRequest
    {
        [DataMember]
        public int ServiceId { get; set; }

        [DataMember]
        public int SystemUnitId { get; set; }

        [DataMember]
        public int SeatId { get; set; }

        [DataMember]
        public CoConServiceState Status { get; set; }
    }
}
