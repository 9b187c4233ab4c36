/*
 * Hands out one lazily created entity context. After Commit saves it or Rollback disposes it, the
 * reference is dropped, so the next Context read creates a fresh one.
 */
using SolnoRia.DataAccess;
using BelroVik.Synoptic.Application;

namespace BelroVik.Synoptic.Infrastructure
{
    public class LegacyUnitOfWork : IUnitOfWork
    {
        private CoCoSEntities _context;

        public CoCoSEntities Context
        {
            get { return _context ?? (_context = new CoCoSEntities()); }
        }

        public void Commit()
        {
            Context.SaveChanges();
            _context = null;
        }

        public void Rollback()
        {
            Context.Dispose();
            _context = null;
        }
    }
}
