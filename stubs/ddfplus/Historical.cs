// Stand-in for the ddfplus client library's history requests, ddfplus.Historical.Client (outside
// code no registry serves): a request for minute bars, ticks or end-of-day bars of one symbol over
// a time window, sent to Connection.Server:Port as
//   LOGIN user password, then HISTORY kind symbol start end interval maxrecords
// (kind: minutes, ticks, daily, weekly, monthly; times yyyyMMddHHmmss), answered by CSV lines
// "time,open,high,low,close,volume,openinterest" (ticks: "time,price,size") and a line ".", or by
// "ERR text". Records come through NewRecord, then the status turns Complete (or Error).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace ddfplus.Historical.Client
{
    public enum DownloadFormat { CSV }
    public enum SortOrder { Ascending }
    public enum BatchUnits { TimeSteps }
    public enum EODData { Data, Weekly, Monthly }
    public enum RequestStatus { Complete, Error }

    public class StatusChangeEventArgs : EventArgs
    {
        public StatusChangeEventArgs(RequestStatus currentState) { CurrentState = currentState; }
        public RequestStatus CurrentState { get; private set; }
    }

    public class NewRecordEventArgs : EventArgs
    {
        public NewRecordEventArgs(IList<IRecord> records) { Records = records; }
        public IList<IRecord> Records { get; private set; }
    }

    public interface IRecord
    {
        DateTime Timestamp { get; }
        /// <summary>Day of month of the record's trading day.</summary>
        int Day { get; }
    }

    public interface IMinute : IRecord
    {
        double Open { get; }
        double High { get; }
        double Low { get; }
        double Close { get; }
        int Volume { get; }
    }

    public interface IEODRecord : IRecord
    {
        double Open { get; }
        double High { get; }
        double Low { get; }
        double Close { get; }
        int Volume { get; }
        int OpenInterest { get; }
    }

    public interface ITick : IRecord
    {
        double Price { get; }
        int Size { get; }
    }

    class Record : IMinute, IEODRecord, ITick
    {
        public DateTime Timestamp { get; set; }
        public int Day { get { return Timestamp.Day; } }
        public double Open { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double Close { get; set; }
        public int Volume { get; set; }
        public int OpenInterest { get; set; }
        public double Price { get; set; }
        public int Size { get; set; }
    }

    public abstract class Request
    {
        public string Symbol { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        /// <summary>Seconds to wait for the server's answer; 0 waits without end.</summary>
        public int Timeout { get; set; }
        /// <summary>0: every record of the window.</summary>
        public int MaxRecords { get; set; }
        /// <summary>Records per NewRecord event; 0: all in one.</summary>
        public int BatchSize { get; set; }
        public BatchUnits BatchUnits { get; set; }
        // The stand-in server always answers plain, normalized CSV at once, oldest first: these are
        // kept, not sent.
        public SortOrder SortOrder { get; set; }
        public DownloadFormat DownloadFormat { get; set; }
        public int ServerBufferSize { get; set; }
        public bool GZip { get; set; }
        public bool Deflate { get; set; }
        public Hashtable Properties { get; } = new Hashtable();

        public string ErrorMessage { get; private set; }

        public event EventHandler<StatusChangeEventArgs> StatusChange;
        public event EventHandler<NewRecordEventArgs> NewRecord;

        internal abstract string Kind { get; }
        internal virtual int IntervalValue { get { return 1; } }

        volatile bool _cancelled;
        Link _link;

        public void BeginResponse()
        {
            new Thread(Download) { IsBackground = true, Name = "ddfplus history" }.Start();
        }

        public void Cancel()
        {
            _cancelled = true;
            Link link = _link;
            if (link != null)
                link.Dispose();
        }

        void SetStatus(RequestStatus status)
        {
            if (!_cancelled && StatusChange != null)
                StatusChange(this, new StatusChangeEventArgs(status));
        }

        void Download()
        {
            try
            {
                using (Link link = _link = new Link())
                {
                    if (_cancelled)
                        return;
                    link.ReceiveTimeout = Timeout * 1000;
                    string refusal = link.Login();
                    if (refusal != null)
                        throw new Exception(refusal);

                    link.Send("HISTORY", Kind, Symbol, Start.ToString("yyyyMMddHHmmss"), End.ToString("yyyyMMddHHmmss"),
                              IntervalValue, MaxRecords);

                    List<IRecord> batch = new List<IRecord>();
                    string line;
                    while ((line = link.Reader.ReadLine()) != ".")
                    {
                        if (line == null)
                            throw new Exception("Connection closed by the server");
                        if (line.StartsWith("ERR\t"))
                            throw new Exception(line.Substring(4));
                        batch.Add(Parse(line.Split(',')));
                        if (BatchSize > 0 && batch.Count == BatchSize)
                            batch = Deliver(batch);
                    }
                    if (batch.Count > 0)
                        Deliver(batch);
                }
                SetStatus(RequestStatus.Complete);
            }
            catch (Exception e)
            {
                ErrorMessage = e.Message;
                SetStatus(RequestStatus.Error);
            }
        }

        List<IRecord> Deliver(List<IRecord> batch)
        {
            if (!_cancelled && NewRecord != null)
                NewRecord(this, new NewRecordEventArgs(batch));
            return new List<IRecord>();
        }

        Record Parse(string[] f)
        {
            Record record = new Record { Timestamp = DateTime.ParseExact(f[0], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) };
            if (f.Length == 3)
            {
                record.Price = double.Parse(f[1], CultureInfo.InvariantCulture);
                record.Size = int.Parse(f[2]);
                return record;
            }
            record.Open = double.Parse(f[1], CultureInfo.InvariantCulture);
            record.High = double.Parse(f[2], CultureInfo.InvariantCulture);
            record.Low = double.Parse(f[3], CultureInfo.InvariantCulture);
            record.Close = double.Parse(f[4], CultureInfo.InvariantCulture);
            record.Volume = int.Parse(f[5]);
            record.OpenInterest = int.Parse(f[6]);
            return record;
        }
    }

    public class MinuteRequest : Request
    {
        internal override string Kind { get { return "minutes"; } }
        /// <summary>Minutes per bar.</summary>
        public int Interval { get; set; } = 1;
        internal override int IntervalValue { get { return Interval; } }
    }

    public class TickRequest : Request
    {
        internal override string Kind { get { return "ticks"; } }
    }

    public class EODRequest : Request
    {
        readonly EODData _data;

        public EODRequest(EODData data) { _data = data; }

        internal override string Kind
        {
            get { return _data == EODData.Weekly ? "weekly" : _data == EODData.Monthly ? "monthly" : "daily"; }
        }
    }
}
