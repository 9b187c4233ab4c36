using System.Data;
using System.Data.Objects.DataClasses;
using System.Threading;

namespace SolnoRia.DataAccess
{
    public static class RetryExtensions
    {
        /// <summary>
        /// Loads a navigation property in up to attempts tries while the store fails (EntityException); the last
        /// failure is thrown.
        /// </summary>
        public static void LoadWithRetry(this RelatedEnd relatedEnd, int attempts = 3)
        {
            for (var attempt = 1; ; attempt++)
            {
                try
                {
                    relatedEnd.Load();
                    return;
                }
                catch (EntityException) when (attempt < attempts)
                {
                    Thread.Sleep(200);
                }
            }
        }
    }
}
