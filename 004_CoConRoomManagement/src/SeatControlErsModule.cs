/*
 * Client for the seat section of the ERS connection, named seat. The constructor subscribes to
 * four notification topics and turns each payload into a typed event. The methods send reads,
 * property updates, unit moves and capability changes under their topic names through the base
 * class helpers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CoCon.Framework.Connection;
using CoCon.Framework.Json;
using CoCon.Framework.Legacy;
using CoCon.RoomManagement.Data;

namespace CoCon.RoomManagement
{
    public class SeatControlErsModule : ErsModule
    {
        /// <summary>
        /// Topic names: each method and subscription below uses one of these, except the capability
        /// topic, which is written inline.
        /// </summary>
        private const string SEATS = "seats";
        private const string SEAT_PROPERTIES = "seat_props";
        private const string MOVE_UNIT = "move_unit";
        private const string SEAT_UNITS_UPDATED = "seat_units_updated";
        private const string SEAT_ADDED = "seat_added";
        private const string SEAT_DELETED = "seat_deleted";

        public event EventHandler<UnicosSeatPropertyInfo> SeatPropertiesChanged;
        public event EventHandler<UnicosSeat> SeatAdded;
        public event EventHandler<SeatUnitsInfo> SeatUnitsUpdated;
        public event EventHandler<int> SeatDeleted;

        public SeatControlErsModule(IErsClient client, ISettingsProvider settingsProvider)
            : base(client, settingsProvider)
        {
            // Each event is raised only if someone listens; with no handler attached, the
            // notification is dropped.
            Subscribe(SEAT_PROPERTIES, data =>
            {
                SeatPropertiesChanged?.Invoke(this, data.Cast<UnicosSeatPropertyInfo>());
            });

            Subscribe(SEAT_ADDED, data =>
            {
                SeatAdded?.Invoke(this, data.Cast<UnicosSeat>());
            });

            Subscribe(SEAT_UNITS_UPDATED, data =>
            {
                SeatUnitsUpdated?.Invoke(this, data.Cast<SeatUnitsInfo>());
            });

            Subscribe(SEAT_DELETED, data =>
            {
                // The payload's text must parse as an integer seat id; otherwise Int32.Parse
                // throws FormatException inside the subscription callback.
                SeatDeleted?.Invoke(this, Int32.Parse(data.ToString()));
            });
        }

        protected override string Name => "seat";

        public async Task<List<UnicosSeat>> GetSeats()
        {
            return await Get<List<UnicosSeat>>(SEATS, null, null);
        }

        public async Task<UnicosSeatPropertyInfo> SetSeatProperties(UnicosSeatPropertyInfo properties)
        {
            return await Set<UnicosSeatPropertyInfo>(SEAT_PROPERTIES, properties, null);
        }

        /// <summary>
        /// Nothing is returned to the caller, unlike the Get and Set calls above.
        /// </summary>
        public void MoveUnitToSeat(UnitMoveInfo unitMoveInfo)
        {
            Execute(MOVE_UNIT, unitMoveInfo, null);
        }

        public void SetSeatCapability(SeatCapabilityInfo data)
        {
            Execute("set_seat_cap", data, null);
        }
    }
}
