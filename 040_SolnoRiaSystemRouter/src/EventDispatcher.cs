/*
 * Runs callbacks in one of four ways, chosen once at construction: directly on the caller,
 * serialized behind a lock, on the thread pool, or through a queue drained by a single dedicated
 * worker thread. DispatchEvent is fire-and-forget and follows the mode. DispatchCall always runs
 * synchronously on the caller and takes the lock only in BlockOneByOne. In queue mode the
 * constructor starts the worker and waits until it has published its thread id, and Dispose ends
 * it by raising a stop flag and completing the queue.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using NLog;

namespace SolnoRia.SystemRouter
{
    public class EventDispatcher : IDisposable
    {
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set only in the constructor, so every later dispatch sees the same mode.
        /// </summary>
        private DispatchMode mode;

        Thread oThread;
        /// <summary>
        /// Volatile because Dispose or the finalizer writes it on another thread while the worker
        /// loop reads it.
        /// </summary>
        volatile bool _stopThread = false;
        /// <summary>
        /// Created only in QueueOnSingleThread mode and stays null in the other modes.
        /// </summary>
        BlockingCollection<WaitCallback> ActionQueue { get; set; }
        public int QueueWorkerThreadId { get; private set; }

        /// <summary>
        /// Shared by DispatchEvent and DispatchCall in BlockOneByOne, so a callback from one never
        /// overlaps a callback from the other.
        /// </summary>
        private object lockEvent = new object();

        /// <summary>
        /// The worker sets this after assigning QueueWorkerThreadId, so the id is valid by the time
        /// the constructor returns.
        /// </summary>
        ManualResetEventSlim rs = new ManualResetEventSlim();

        public EventDispatcher(DispatchMode dispatchMode)
        {
            mode = dispatchMode;

            switch (mode)
            {
                case DispatchMode.PassThrough:
                    break;
                case DispatchMode.BlockOneByOne:
                    break;
                case DispatchMode.ExecuteOnThreadPool:
                    break;
                case DispatchMode.QueueOnSingleThread:
                    ActionQueue = new BlockingCollection<WaitCallback>(new ConcurrentQueue<WaitCallback>());
                    // A thread created this way is a foreground thread by default, so until
                    // Dispose completes the queue this worker can keep the process alive.
                    oThread = new Thread(QueueProcessorThread);
                    oThread.Start();
                    rs.Wait();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        ~EventDispatcher()
        {
            // Only the flag is raised here; the worker notices it on its next loop pass after Take
            // returns.
            if (mode == DispatchMode.QueueOnSingleThread)
            {
                // signal the queue thread to stop
                _stopThread = true;
            }
        }

        private void QueueProcessorThread()
        {
            try
            {
                QueueWorkerThreadId = Thread.CurrentThread.ManagedThreadId;
                rs.Set();

                while (true)
                {
                    try
                    {
                        // Because the flag is checked before each Take, items still queued when
                        // Dispose runs are dropped rather than drained.
                        if (!_stopThread && !ActionQueue.IsCompleted)
                        {
                            ActionQueue.Take().Invoke(null); // Blocks until item is available.
                        }
                        else
                        {
                            break;
                        }
                    }
                    catch (InvalidOperationException e)
                    {
                        // Take throws this when CompleteAdding wakes it on an empty queue; the
                        // loop then re-checks the flags and exits.
                        _logger.Error(e);
                    }
                    catch (Exception e)
                    {
                        // Exceptions rethrown by a queued callback land here and are logged, and
                        // the worker moves on to the next item.
                        _logger.Error(e);
                    }
                }

                // Cleared on exit so the flag no longer reads as a pending stop.
                _stopThread = false;
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        private void StopQueueOperations()
        {
            // After this, Add throws InvalidOperationException, and once the queue is empty Take
            // stops returning items.
            ActionQueue.CompleteAdding();
        }

        public delegate object DispatchSomething(params object[] parameters);

        public void DispatchEvent(WaitCallback eventToCall)
        {
            var modeLocal = mode;

            switch (modeLocal)
            {
                case DispatchMode.PassThrough:
                    eventToCall(null);
                    break;
                case DispatchMode.BlockOneByOne:
                    lock (lockEvent)
                    {
                        eventToCall(null);
                    }
                    break;
                case DispatchMode.ExecuteOnThreadPool:
                    ThreadPool.QueueUserWorkItem(eventToCall);
                    break;
                case DispatchMode.QueueOnSingleThread:
                    // Wraps the callback so a failure is logged and then rethrown into the worker
                    // loop, which logs it again and keeps running; the caller has already returned
                    // by then.
                    WaitCallback queueCall = x =>
                    {
                        try
                        {
                            eventToCall(null);

                            // NOTE: Can't inform the client about exceptions in the queue due to different threads.
                        }
                        catch (Exception)
                        {
                            _logger.Error(x);
                            throw;
                        }
                    };

                    try
                    {
                        ActionQueue.Add(queueCall);
                    }
                    catch (InvalidOperationException e)
                    {
                        // Add fails this way after Dispose has completed the queue, and the event
                        // is then dropped with only a log entry.
                        _logger.Error(e);
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e);
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public object DispatchCall(DispatchSomething s, params object[] parameters)
        {
            var modeLocal = mode;
            switch (modeLocal)
            {
                case DispatchMode.PassThrough:
                case DispatchMode.ExecuteOnThreadPool:
                case DispatchMode.QueueOnSingleThread:
                    // In these modes s runs immediately on the calling thread and its value is
                    // returned; nothing goes through the queue or the thread pool.
                    return s(parameters);

                case DispatchMode.BlockOneByOne:
                    lock (lockEvent)
                    {
                        return s(parameters);
                    }

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Raises the stop flag and completes the queue, which wakes a worker blocked in Take so it exits.
        /// </summary>
        public void Dispose()
        {
            if (mode == DispatchMode.QueueOnSingleThread)
            {
                _stopThread = true;
                StopQueueOperations();
            }
        }
    }
}
