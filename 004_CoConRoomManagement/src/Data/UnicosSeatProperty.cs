/*
 * Seat role data, plus a wrapper binding it to a seat id, which is what
 * ChangeSeatPriorityCommandHandler sends.
 */
using System;
using CoCon.RoomManagement.Models;

namespace CoCon.RoomManagement.Data
{
    public class UnicosSeatProperty
    {
        public bool Chairman { get; set; }
        public string Role { get; set; }

        /// <summary>
        /// The empty constructors let serializers and object initializers build these types without
        /// a role.
        /// </summary>
        public UnicosSeatProperty() { }
        public UnicosSeatProperty(string role)
        {
            Role = role;
            // Chairman is derived from the role text, ignoring case, so "Chairman" gives true and
            // "vip" gives false. A null role throws here.
            Chairman = role.Equals("chairman", StringComparison.InvariantCultureIgnoreCase);
        }
    }

    public class UnicosSeatPropertyInfo
    {
        public int Seat_Id { get; set; }
        public UnicosSeatProperty Props { get; set; }

        public UnicosSeatPropertyInfo() { }
        public UnicosSeatPropertyInfo(int seatNr, string role)
        {
            Seat_Id = seatNr;
            Props = new UnicosSeatProperty(role);
        }
    }
}
