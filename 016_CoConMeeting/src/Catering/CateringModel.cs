/*
 * Data shapes for catering: the catalogue item returned to clients, the order and its lines stored
 * per delegate, and the event published when an order is placed.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;

namespace CoCon.Meeting.Catering
{
    public class CateringItem
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string IconResourceId { get; set; }
    }

    public class CateringOrder
    {
        /// <summary>
        /// The id is left out of JSON responses but still serves as the stored record's key, which
        /// Delete uses.
        /// </summary>
        [JsonIgnore]
        public string Id { get; set; }

        public string MeetingId { get; set; }

        public string DelegateId { get; set; }

        public int SeatNumber { get; set; }

        public CateringOrderState State { get; set; }

        public DateTime OrderDateTime { get; set; }

        /// <summary>
        /// Stays null until the order is confirmed.
        /// </summary>
        public DateTime? ConfirmationDateTime { get; set; }

        public List<CateringOrderLine> OrderLines { get; set; }
    }

    public class CateringOrderLine
    {
        public string CateringItemId { get; set; }

        public int Amount { get; set; }
    }

    /// <summary>
    /// The data contract serializer writes only the members marked DataMember.
    /// </summary>
    [DataContract]
    public class CateringRequested : ApplicationEvent
    {
        [DataMember]
        public string MeetingId { get; set; }

        [DataMember]
        public string DelegateId { get; set; }

        [DataMember]
        public int SeatNumber { get; set; }

        [DataMember]
        public List<CateringOrderLine> OrderLines { get; set; }
    }
}
