/*
 * Serializable data contract holding two status strings, RoomServiceStatus and
 * ErsConnectionStatus, both exposed as data members.
 */
using System.Runtime.Serialization;
using System;

namespace SolnoRia.DataAccess.ErsRoomService
{
    [DataContract]
    public class RoomServiceState
    {
        [DataMember]
        public String RoomServiceStatus { get; set; }
        [DataMember]
        public String ErsConnectionStatus { get; set; }
    }
}
