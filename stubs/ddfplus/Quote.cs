// Stand-in for the ddfplus client library's Quote and Session (outside code no registry serves): one
// quote of the stream, read from its XML form, which it keeps as Source.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml.Linq;

namespace ddfplus
{
    public enum Permission { Realtime, Delayed }

    public class Quote
    {
        internal Quote(string xml)
        {
            XElement element = XElement.Parse(xml);
            Source = Encoding.UTF8.GetBytes(xml);
            Symbol = (string)element.Attribute("symbol");
            string exchange = (string)element.Attribute("exchange");
            Exchange = string.IsNullOrEmpty(exchange) ? ' ' : exchange[0];
            Permission = (string)element.Attribute("permission") == "delayed" ? Permission.Delayed : Permission.Realtime;
            Timestamp = ParseTime(element, "time");
            Bid = Number(element, "bid");
            BidSize = (int)Number(element, "bidsize");
            Ask = Number(element, "ask");
            AskSize = (int)Number(element, "asksize");
            Sessions = new SessionCollection();
            foreach (XElement session in element.Elements("SESSION"))
                Sessions.Add((string)session.Attribute("id"), new Session
                {
                    Last = Number(session, "last"),
                    LastSize = (int)Number(session, "lastsize"),
                    Volume = (long)Number(session, "volume"),
                    High = Number(session, "high"),
                    Low = Number(session, "low"),
                    Open1 = Number(session, "open")
                });
        }

        public string Symbol { get; private set; }
        public char Exchange { get; private set; }
        public Permission Permission { get; private set; }
        public DateTime Timestamp { get; private set; }
        public double Bid { get; private set; }
        public int BidSize { get; private set; }
        public double Ask { get; private set; }
        public int AskSize { get; private set; }
        public SessionCollection Sessions { get; private set; }

        /// <summary>The quote as the server sent it (UTF-8 XML).</summary>
        public byte[] Source { get; private set; }

        internal static double Number(XElement element, string name)
        {
            string value = (string)element.Attribute(name);
            return string.IsNullOrEmpty(value) ? 0 : double.Parse(value, CultureInfo.InvariantCulture);
        }

        internal static DateTime ParseTime(XElement element, string name)
        {
            return DateTime.ParseExact((string)element.Attribute(name), "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    public class Session
    {
        public double Last { get; internal set; }
        public int LastSize { get; internal set; }
        public long Volume { get; internal set; }
        public double High { get; internal set; }
        public double Low { get; internal set; }
        public double Open1 { get; internal set; }
    }

    /// <summary>A quote's sessions by id ("combined": today's, "previous"); null for one it lacks.</summary>
    public class SessionCollection
    {
        readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();

        internal void Add(string id, Session session) { _sessions[id] = session; }

        public Session this[string id]
        {
            get
            {
                Session session;
                return _sessions.TryGetValue(id, out session) ? session : null;
            }
        }
    }
}
