using System;
using System.Net;
using System.ServiceModel.Web;
using System.Threading;

namespace CoConAPIPlugin.APIPluginHelper
{
    /// <summary>
    /// The pending answer of a long-poll request (the Begin/End pair of an asynchronous operation): DoWork
    /// checks for the answer, Complete gives it once, with its HTTP status, and calls the operation's callback.
    /// </summary>
    public abstract class LongPollingAsyncResult<T> : IAsyncResult
    {
        private readonly AsyncCallback _callback;
        private readonly ManualResetEvent _completed = new ManualResetEvent(false);
        private int _isCompleted;

        protected LongPollingAsyncResult(AsyncCallback callback, object asyncState)
        {
            _callback = callback;
            AsyncState = asyncState;
        }

        public T Result { get; private set; }

        public object AsyncState { get; }

        public WaitHandle AsyncWaitHandle => _completed;

        public bool CompletedSynchronously => false;

        public bool IsCompleted => _isCompleted == 1;

        protected abstract void DoWork();

        protected void Complete(T result, WebOperationContext context, HttpStatusCode statusCode, Exception exception)
        {
            if (Interlocked.Exchange(ref _isCompleted, 1) == 1)
            {
                return;
            }
            Result = result;
            if (context != null)
            {
                context.OutgoingResponse.StatusCode = statusCode;
            }
            _completed.Set();
            _callback?.Invoke(this);
        }

        public void WaitForResult()
        {
            _completed.WaitOne();
        }
    }
}
