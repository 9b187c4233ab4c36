/*
 * Keeps the stored units of one room, chosen by the RoomId(DB) setting, in line with a given unit
 * list. Update deletes units that are missing from the list, updates or replaces units that are
 * present and adds new ones, numbering every unit by its list position. All work goes through the
 * shared Context and is written with SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelroVik.Synoptic.Application;
using BelroVik.Synoptic.Infrastructure;
using SolnoRia.DataAccess;
using CoCon.Framework.Legacy;

namespace CoCon.Legacy
{
    public class LegacyUnitRepository : LegacyRepositoryBase,
      ILegacyUnitRepository
    {
        public LegacyUnitRepository(IUnitOfWork unitOfWork, ISettingsProvider settingsProvider)
        : base(unitOfWork, settingsProvider) { }

        public void Delete(List<Unit> units)
        {
            // Removes each unit's additional info before deleting the unit; an empty list still
            // calls SaveChanges.
            foreach (var u in units)
            {
                u.RemoveAdditionalInfo(this.Context);
                this.Context.UnitSet.DeleteObject(u);
            }
            this.Context.SaveChanges();
        }

        /// <summary>
        /// Reads and parses the setting on every access; a missing or non-integer value makes
        /// int.Parse throw.
        /// </summary>
        private int _roomId => int.Parse(SettingsProvider.GetSetting("RoomId(DB)"));
        public List<Unit> Query => this.Context.UnitSet.Where(o => o.RoomId == _roomId).ToList();

        public void Update(List<Unit> units)
        {
            var allUnits = Query;
            // Example: stored ids 1, 2, 3 and incoming 3, 5. Units 1 and 2 are deleted and saved
            // here, 3 is updated in place with order 0, and 5 is added with order 1.
            Delete(allUnits.Where(o => !units.Any(u => u.SystemUnitId == o.SystemUnitId)).ToList());
            int i = 0;

            foreach (Unit u in units)
            {
                u.RoomId = _roomId;
                u.InitializationOrder = i++;

                // Throws if two stored units of this room share the same SystemUnitId.
                Unit res = allUnits.SingleOrDefault(o => o.SystemUnitId == u.SystemUnitId);
                if (res != null)
                {
                    // Updates in place only when the runtime types match; otherwise it deletes the
                    // stored unit and adds the incoming one below.
                    if (res.GetType().Equals(u.GetType()))
                    {
                        res.SerialNumber = u.SerialNumber;
                        res.UnitTypeInfo = u.UnitTypeInfo;
                        res.VersionInfo = u.VersionInfo;
                        res.WirelessCapability = u.WirelessCapability;
                        res.SystemUnitType = u.SystemUnitType;
                        res.UnitCapabilitiesInfo = u.UnitCapabilitiesInfo;
                        res.InitializationOrder = u.InitializationOrder;
                        continue;
                    }
                    else
                    {
                        res.RemoveAdditionalInfo(this.Context);
                        Context.UnitSet.DeleteObject(res);
                    }
                }
                u.SaveAdditionalInfo(Context);
                this.Context.UnitSet.AddObject(u);
            }
            this.Context.SaveChanges();
        }

        public Unit Get(int id)
        {
            return this.Context.UnitSet.SingleOrDefault(o => o.SystemUnitId == id && o.RoomId == _roomId);
        }
    }
}
