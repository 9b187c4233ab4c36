/*
 * Holds a lazily created static singleton plus static host-name and serialization settings;
 * because the settings are static, values set before or without GetInstance are kept.
 */
namespace SolnoRia.ClientFramework
{
    public class CoConServerHelper
    {
        private static volatile CoConServerHelper instance = null;
        private static readonly object syncRoot = new object();

        private CoConServerHelper()
        {
            // Gives the static HostName an empty default only when no host name was set
            // earlier.
            if (HostName == null)
                HostName = "";

        }
        /// <summary>
        /// Double-checked locking: the volatile field lets later callers skip the lock, and the
        /// second check under the lock stops two threads from both constructing an instance.
        /// </summary>
        public static CoConServerHelper GetInstance()
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new CoConServerHelper();
                    }
                }
            }

            return instance;
        }

        public static string HostName { get; set; }


        public static bool IsLocalSerialize { get; set; }

    }
}
