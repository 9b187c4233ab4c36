/*
 * Live details of one unit: its properties, state, battery, Snr and PacketLoss as integers, and a
 * derived offline flag.
 */
using System;

namespace SolnoRia
{
    public class UnitDetail
    {
        #region Properties

        public Int32 SystemUnitId { get; set; }

        public UnitProperties Properties { get; set; }

        public UnitState Status { get; set; }

        public Int32 BatteryState { get; set; }

        public Int32 Snr { get; set; }

        public Int32 PacketLoss { get; set; }

        public Boolean IsOffline
        {
            get
            {
                // Both BROKEN and OFFLINE count as offline, and every other state counts as
                // online.
                return Status == UnitState.BROKEN || Status == UnitState.OFFLINE;
            }
        }

        #endregion Properties
    }
}
