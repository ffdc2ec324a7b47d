// Stands in for YahooFinanceManaged.Base (DownloadBase, DownloadFailureEventArgs) of the
// YahooFinanceManaged library: asynchronous text downloads that can be cancelled, failures
// reported through the Failure event.
using System;
using System.Collections.Generic;
using System.Net;

namespace YahooFinanceManaged.Base
{
    /// <summary>A download or its parse failed; the caller only learns that it did.</summary>
    public class DownloadFailureEventArgs : EventArgs
    {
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
        protected void DownloadAsync(Uri url)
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
                    Downloaded(e.Result);
                }
                catch (Exception)
                {
                    Failure?.Invoke(this, new DownloadFailureEventArgs());
                }
            };
            client.DownloadStringAsync(url);
        }

        protected abstract void Downloaded(string text);

        public void CancelAsyncAll()
        {
            lock (_clients)
                foreach (WebClient client in _clients.ToArray())
                    client.CancelAsync();
        }
    }
}
