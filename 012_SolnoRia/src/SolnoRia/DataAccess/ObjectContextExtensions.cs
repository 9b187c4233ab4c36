using System.Data;
using System.Data.Objects;
using System.Linq;
using NLog;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.DataAccess
{
    public static class ObjectContextExtensions
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A copy of the entity (or collection of entities) with everything loaded that it reaches,
        /// tracked by no context: it can be handed on after the context is disposed. With lazy loading
        /// on, reading the graph loads it first.
        /// </summary>
        public static T DetachObjectGraph<T>(this ObjectContext context, T entity)
        {
            return entity.DeepClone();
        }

        /// <summary>
        /// SaveChanges; when another writer changed or removed a row in between
        /// (OptimisticConcurrencyException), the conflicting entities are refreshed keeping this
        /// context's values and the save is tried again, up to retries attempts in all.
        /// </summary>
        public static int SaveChangesWithRetry(this ObjectContext context, int retries = 3)
        {
            for (var attempt = 1; ; attempt++)
            {
                try
                {
                    return context.SaveChanges();
                }
                catch (OptimisticConcurrencyException x)
                {
                    if (attempt >= retries)
                        throw;
                    logger.Warn(x, "SaveChanges attempt {0} of {1} failed: {2}", attempt, retries, x.Message);
                    context.Refresh(RefreshMode.ClientWins, x.StateEntries.Where(e => e.Entity != null).Select(e => e.Entity));
                }
            }
        }
    }
}
