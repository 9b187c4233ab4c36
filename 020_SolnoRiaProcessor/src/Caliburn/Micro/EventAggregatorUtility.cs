/*
 * Provides one process-wide Caliburn.Micro EventAggregator, created on the first GetInstance call.
 * The null check is repeated inside the lock on _syncObject so that concurrent first callers do
 * not each create an instance.
 */
using Caliburn.Micro;

namespace SolnoRia.Processor.Caliburn.Micro
{
    public class EventAggregatorUtility
    {
        private static EventAggregator _eventAggregator;
        private static object _syncObject = new object();

        public static EventAggregator GetInstance()
        {
            if (_eventAggregator == null)
            {
                lock (_syncObject)
                {
                    if (_eventAggregator == null)
                    {
                        _eventAggregator = new EventAggregator();
                    }
                }
            }

            return _eventAggregator;
        }
    }
}
