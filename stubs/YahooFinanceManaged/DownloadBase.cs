// Stands in for YahooFinanceManaged.Base (DownloadBase, DownloadFailureEventArgs) of the
// YahooFinanceManaged library: asynchronous text downloads that can be cancelled, failures
// reported through the Failure event.
using System;
using System.Collections.Generic;
using System.Net;

namespace YahooFinanceManaged.Base
{
    public class DownloadFailureEventArgs : EventArgs
    {
        public DownloadFailureEventArgs(Exception exception, object userArgs)
        {
            Exception = exception;
            UserArgs = userArgs;
        }

        public Exception Exception { get; private set; }
        public object UserArgs { get; private set; }
    }

    public abstract class DownloadBase
    {
        public delegate void FailureEventHandler(DownloadBase sender, DownloadFailureEventArgs ea);

        public event FailureEventHandler Failure;

        private readonly List<WebClient> _clients = new List<WebClient>();

        /// <summary>
        /// Downloads the text at url on a worker thread; Downloaded parses it, and any error of the
        /// download or the parse raises Failure. A cancelled download raises nothing.
        /// </summary>
        protected void DownloadAsync(Uri url, object userArgs)
        {
            WebClient client = new WebClient();
            lock (_clients) _clients.Add(client);
            client.DownloadStringCompleted += (sender, e) =>
            {
                lock (_clients) _clients.Remove(client);
                client.Dispose();
                if (e.Cancelled) return;
                try
                {
                    if (e.Error != null) throw e.Error;
                    Downloaded(e.Result, userArgs);
                }
                catch (Exception exc)
                {
                    Failure?.Invoke(this, new DownloadFailureEventArgs(exc, userArgs));
                }
            };
            client.DownloadStringAsync(url);
        }

        protected abstract void Downloaded(string text, object userArgs);

        public void CancelAsyncAll()
        {
            lock (_clients)
                foreach (WebClient client in _clients.ToArray())
                    client.CancelAsync();
        }
    }
}
