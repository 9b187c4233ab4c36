/*
 * Contract for Unit storage: lookup by integer id, a full listing through Query, and update or
 * delete by list.
 */
using SolnoRia.DataAccess;
using System.Collections.Generic;

namespace CoCon.Legacy
{
    public interface ILegacyUnitRepository
    {
        void Delete(List<Unit> units);

        List<Unit> Query { get; }

        void Update(List<Unit> units);

        Unit Get(int id);
    }
}
