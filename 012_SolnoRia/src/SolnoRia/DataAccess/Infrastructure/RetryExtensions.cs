using System;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Threading;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// Database calls the server repeats when the store fails for a moment (a deadlock, a dropped connection), and
    /// the detached copy of a loaded graph that outlives its context.
    /// </summary>
    public static class RetryExtensions
    {
        private const int RetryDelayMilliseconds = 200;

        /// <summary>
        /// Saves in up to attempts tries while the store fails; the last failure is thrown.
        /// </summary>
        public static int SaveChangesWithRetry(this ObjectContext context, int attempts = 3)
        {
            return Retry(context.SaveChanges, attempts);
        }

        /// <summary>
        /// Loads a navigation property in up to attempts tries while the store fails.
        /// </summary>
        public static void LoadWithRetry(this RelatedEnd relatedEnd, int attempts = 3)
        {
            Retry(() => { relatedEnd.Load(); return 0; }, attempts);
        }

        /// <summary>
        /// A copy of the graph with no tie to the context (a DataContract round trip that keeps references).
        /// </summary>
        public static T DetachObjectGraph<T>(this ObjectContext context, T graph)
        {
            return Infrastructure.Extensions.DeepClone(graph);
        }

        private static T Retry<T>(Func<T> action, int attempts)
        {
            for (var attempt = 0; ; attempt++)
            {
                try
                {
                    return action();
                }
                catch (EntityException) when (attempt < attempts - 1)
                {
                    Thread.Sleep(RetryDelayMilliseconds);
                }
                catch (UpdateException) when (attempt < attempts - 1)
                {
                    Thread.Sleep(RetryDelayMilliseconds);
                }
            }
        }
    }
}
