// Stands in for Yahoo's finance web servers, as the Yahoo data provider and the YahooFinanceManaged
// stand-in ask them. It answers, on 127.0.0.1 only:
//   /table.csv?s=SYM&a=M-1&b=D&c=Y&d=M-1&e=D&f=Y&g=d : the bars of the file dated a/b/c to d/e/f
//       (both days included), newest first, after the header line
//   /d/quotes.csv?s=SYM&f=d1t1ohgl1v : the file's latest bar as one quote line,
//       "M/d/yyyy","4:00pm",open,high,low,close,volume (the bars are daily, so the last trade is the
//       4:00pm close); a file with no bars gives N/A fields
//   /lookup?s=TEXT : the lines of the symbol list whose ID starts with TEXT or whose Name holds it
// from a CSV file of daily bars (Date,Open,High,Low,Close,Volume[,Adj Close], lines whose first
// field is no date, such as a header, are skipped) and a symbol list (ID,Name,Type a line, Type a
// FinancialSecurityType name). Both files are read again for each request, so bars added to the
// file show in the next answer. A symbol that is not in the list gets 404, as does any other path.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace YahooServer
{
    public class YahooServer : IDisposable
    {
        private const string Header = "Date,Open,High,Low,Close,Volume,Adj Close";
        private readonly string _bars_file;
        private readonly string _symbols_file;
        private readonly HttpListener _listener = new HttpListener();
        private Thread _thread;

        public YahooServer(string barsFile, string symbolsFile, int port)
        {
            _bars_file = barsFile;
            _symbols_file = symbolsFile;
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        public void Dispose()
        {
            _listener.Close();
            if (_thread != null) _thread.Join(5000);
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch { return; }
                try
                {
                    int status;
                    string answer = Answer(context.Request.Url.AbsolutePath, context.Request.QueryString, out status);
                    byte[] body = Encoding.UTF8.GetBytes(answer);
                    context.Response.StatusCode = status;
                    context.Response.ContentType = "text/csv";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                    try { context.Response.StatusCode = 500; } catch { }
                }
                finally
                {
                    try { context.Response.Close(); } catch { }
                }
            }
        }

        private string Answer(string path, NameValueCollection query, out int status)
        {
            status = 200;
            List<string> symbols = ReadLines(_symbols_file);
            string text = query["s"] ?? "";
            if (path == "/lookup")
            {
                StringBuilder found = new StringBuilder();
                foreach (string line in symbols)
                {
                    string[] f = SplitCsv(line);
                    if (text.Length > 0 && (f[0].StartsWith(text, StringComparison.OrdinalIgnoreCase) || (f.Length > 1 && f[1].IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)))
                        found.Append(line).Append('\n');
                }
                return found.ToString();
            }
            bool known = symbols.Any(line => string.Equals(SplitCsv(line)[0], text, StringComparison.OrdinalIgnoreCase));
            if (known && path == "/table.csv")
            {
                DateTime start = new DateTime(int.Parse(query["c"]), int.Parse(query["a"]) + 1, int.Parse(query["b"]));
                DateTime end = new DateTime(int.Parse(query["f"]), int.Parse(query["d"]) + 1, int.Parse(query["e"]));
                StringBuilder rows = new StringBuilder(Header + "\n");
                foreach (KeyValuePair<DateTime, string> bar in ReadBars().Where(b => b.Key >= start && b.Key <= end).OrderByDescending(b => b.Key))
                    rows.Append(bar.Value).Append('\n');
                return rows.ToString();
            }
            if (known && path == "/d/quotes.csv")
            {
                List<KeyValuePair<DateTime, string>> bars = ReadBars();
                if (bars.Count == 0)
                    return "\"N/A\",\"N/A\",N/A,N/A,N/A,N/A,N/A\n";
                KeyValuePair<DateTime, string> last = bars.OrderBy(b => b.Key).Last();
                string[] f = last.Value.Split(',');
                return string.Format(CultureInfo.InvariantCulture, "\"{0}\",\"4:00pm\",{1},{2},{3},{4},{5}\n",
                    last.Key.ToString("M/d/yyyy", CultureInfo.InvariantCulture), f[1].Trim(), f[2].Trim(), f[3].Trim(), f[4].Trim(), f[5].Trim());
            }
            status = 404;
            return "Not Found\n";
        }

        /// <summary>The bar lines of the file with their dates, in file order.</summary>
        private List<KeyValuePair<DateTime, string>> ReadBars()
        {
            List<KeyValuePair<DateTime, string>> bars = new List<KeyValuePair<DateTime, string>>();
            foreach (string line in ReadLines(_bars_file))
            {
                DateTime date;
                if (DateTime.TryParse(line.Split(',')[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    bars.Add(new KeyValuePair<DateTime, string>(date.Date, line));
            }
            return bars;
        }

        /// <summary>The file's non-blank lines; the file may be open for writing elsewhere.</summary>
        private static List<string> ReadLines(string file)
        {
            List<string> lines = new List<string>();
            using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                    if (line.Trim().Length > 0) lines.Add(line.Trim());
            return lines;
        }

        private static string[] SplitCsv(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            foreach (char c in line)
            {
                if (c == '"') quoted = !quoted;
                else if (c == ',' && !quoted) { fields.Add(field.ToString().Trim()); field.Length = 0; }
                else field.Append(c);
            }
            fields.Add(field.ToString().Trim());
            return fields.ToArray();
        }
    }
}
