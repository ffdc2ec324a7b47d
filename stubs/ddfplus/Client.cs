// Stand-in for the ddfplus client library's Client (outside code no registry serves): a
// subscription to the quotes of a list of symbols over the shared Connection, raising NewQuote,
// NewTimestamp and Error.
using System;

namespace ddfplus
{
    /// <summary>Which quotes a client passes on; None: every quote of its symbols.</summary>
    public enum Filter { None }

    /// <summary>Kinds of client errors: Connection is a failed or lost link to the server.</summary>
    public enum Error { Connection, New, HTTP }

    public class Client
    {
        public class NewQuoteEventArgs : EventArgs
        {
            public NewQuoteEventArgs(Quote quote) { Quote = quote; }
            public Quote Quote { get; private set; }
        }

        public class NewTimestampEventArgs : EventArgs
        {
            public NewTimestampEventArgs(DateTime timestamp) { Timestamp = timestamp; }
            public DateTime Timestamp { get; private set; }
        }

        public class ErrorEventArgs : EventArgs
        {
            public ErrorEventArgs(Error error, string description) { Error = error; Description = description; }
            public Error Error { get; private set; }
            public string Description { get; private set; }
        }

        public event EventHandler<NewQuoteEventArgs> NewQuote;
        public event EventHandler<NewTimestampEventArgs> NewTimestamp;
        public event EventHandler<ErrorEventArgs> Error;

        public Filter Filter { get; set; }

        string _symbols = "";
        internal string[] SymbolList = new string[0];

        /// <summary>Comma-separated symbols to receive; setting them subscribes, "" ends the subscription.</summary>
        public string Symbols
        {
            get { return _symbols; }
            set
            {
                _symbols = value ?? "";
                SymbolList = _symbols.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < SymbolList.Length; i++)
                    SymbolList[i] = SymbolList[i].Trim();
                Connection.Subscribe(this);
            }
        }

        /// <summary>The last quote received for the symbol, or null.</summary>
        public Quote GetQuote(string symbol)
        {
            return Connection.GetQuote(symbol);
        }

        internal void OnNewQuote(Quote quote)
        {
            EventHandler<NewQuoteEventArgs> handler = NewQuote;
            if (handler != null)
                handler(this, new NewQuoteEventArgs(quote));
        }

        internal void OnNewTimestamp(DateTime timestamp)
        {
            EventHandler<NewTimestampEventArgs> handler = NewTimestamp;
            if (handler != null)
                handler(this, new NewTimestampEventArgs(timestamp));
        }

        internal void OnError(Error error, string description)
        {
            EventHandler<ErrorEventArgs> handler = Error;
            if (handler != null)
                handler(this, new ErrorEventArgs(error, description));
        }
    }
}
