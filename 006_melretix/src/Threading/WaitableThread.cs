namespace melretix.Threading
{
    using System.Threading;

    /// A thread that can be asynchronously waited on
    public class WaitableThread : WaitHandle
    {
        private ManualResetEvent signal;
        private ThreadStart startThread = null;
        private Thread thread = null;

        public WaitableThread(ThreadStart start)
        {
            startThread = start;

            signal = new ManualResetEvent(false);

            // Shares the event's own handle, so waiting on this object waits until the delegate
            // has returned.
            SafeWaitHandle = signal.SafeWaitHandle;

            thread = new Thread(new ThreadStart(ExecuteDelegate));
        }

        /// Releases the resources allocated by this thread.
        protected override void Dispose(bool disposing)
        {
		    if (disposing)
		    {
			    signal.Close();
			    // Closing the event already closed the shared handle; clearing it keeps
			    // base.Dispose from closing it again.
			    SafeWaitHandle = null;
		    }
            base.Dispose(disposing);
        }

        /// Terminates this thread
        public void Abort()
        {
            thread.Abort();
        }

        /// Blocks the calling thread until a thread terminates
        public void Join()
        {
            thread.Join();
        }

        /// Launches the thread
        public void Start()
        {
            thread.Start();
        }

        /// Does the actual work by calling the delegate which was passed in.
        private void ExecuteDelegate()
        {
            signal.Reset();

            try
            {
                startThread();
            }
            finally
            {
                // Signals in finally so waiters are released even when the delegate throws.
                signal.Set();
            }
        }
    }
}
