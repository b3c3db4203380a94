/*
 * Implements IAsyncResult over a ManualResetEvent. The worker calls Complete once its work is
 * done. That sets IsCompleted, releases everything waiting on the handle, and then runs the
 * caller's callback on the worker's thread. Dispose closes the handle, so nothing should still be
 * waiting on it.
 */
using System;
using System.Threading;

namespace ValroRo.BusinessObjects
{
    /// <summary>
    /// Base of the async results: the worker calls Complete when done, which signals AsyncWait
    /// and then calls the callback given to the Begin method.
    /// </summary>
    public class AsyncResult : IAsyncResult, IDisposable
    {
        private readonly AsyncCallback callback;
        private readonly object state;
        private readonly ManualResetEvent asyncWait = new ManualResetEvent(false);
        private volatile bool completed;

        public AsyncResult(AsyncCallback callback, object state)
        {
            this.callback = callback;
            this.state = state;
        }

        public WaitHandle AsyncWait
        {
            get { return asyncWait; }
        }

        public void Complete()
        {
            // The flag is set before the event, so a waiter woken by Set already sees IsCompleted
            // as true.
            completed = true;
            asyncWait.Set();
            if (callback != null)
            {
                // The callback runs after the handle is signalled, so it can end the operation
                // without blocking.
                callback(this);
            }
        }

        #region IAsyncResult Members

        public object AsyncState
        {
            get { return state; }
        }

        public WaitHandle AsyncWaitHandle
        {
            get { return asyncWait; }
        }

        public bool CompletedSynchronously
        {
            // Completion arrives only through Complete, never inside the Begin call, so this
            // reports false.
            get { return false; }
        }

        public bool IsCompleted
        {
            get { return completed; }
        }

        #endregion

        public void Dispose()
        {
            asyncWait.Close();
        }
    }
}
