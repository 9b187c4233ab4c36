/*
 * Holds one CoCoSEntities context for a unit of work. The constructor creates it, Commit saves and
 * then drops it, and the Context getter creates a fresh one on next access. Dispose releases
 * whichever context is current. Repositories reach the context through Context, so after a Commit
 * they work on a new one.
 */
namespace SolnoRia.DataAccess.Infrastructure
{
    public class EfUnitOfWork : IDatabaseUnitOfWork
    {
        private CoCoSEntities _context;

        public CoCoSEntities Context
        {
            get
            {
                return _context ?? (_context = new CoCoSEntities());
            }
        }

        public EfUnitOfWork()
        {
            _context = new CoCoSEntities();
        }

        public void Commit()
        {
            _context.SaveChanges();
            // Dropping the reference means the next Context access builds a new context, so
            // entities loaded before Commit are not tracked by it.
            _context = null;
        }

        public void Dispose()
        {
            if (_context != null)
            {
                _context.Dispose();
                _context = null;
            }
        }

        /// <summary>
        /// Applies to the current context, creating a new one if Commit has dropped the previous
        /// one.
        /// </summary>
        public void SetLazyLoadingEnabled(bool isEnabled)
        {
            Context.ContextOptions.LazyLoadingEnabled = isEnabled;
        }
    }
}
