// Stands in for YahooFinanceManaged.API.IDSearchDownload of the YahooFinanceManaged library: looks
// symbols up by text. The answer it reads is the stand-in's own: one CSV line per match,
// "ID,Name,Type" with Type a FinancialSecurityType name and Name in double quotes when it holds a
// comma.
using System;
using System.Collections.Generic;
using System.IO;
using YahooFinanceManaged.Base;
using YahooFinanceManaged.Data;
using YahooFinanceManaged.Enums;

namespace YahooFinanceManaged.API
{
    public class IDSearchDownloadCompletedEventArgs : EventArgs
    {
        public IDSearchDownloadCompletedEventArgs(IDSearchResult[] results)
        {
            Results = results;
        }

        public IDSearchResult[] Results { get; private set; }
    }

    public class IDSearchDownload : DownloadBase
    {
        public delegate void AsyncDownloadCompletedEventHandler(DownloadBase sender, IDSearchDownloadCompletedEventArgs ea);

        public event AsyncDownloadCompletedEventHandler AsyncDownloadCompleted;

        /// <summary>
        /// Stand-in only: the server asked, as "scheme://host[:port]"; the lookup is its /lookup?s=text.
        /// </summary>
        public string Server { get; set; } = "http://finance.yahoo.com";

        /// <summary>userArgs is not used: the caller reads only the results.</summary>
        public void DownloadAsync(string text, object userArgs)
        {
            DownloadAsync(new Uri(Server.TrimEnd('/') + "/lookup?s=" + Uri.EscapeDataString(text)));
        }

        protected override void Downloaded(string text)
        {
            List<IDSearchResult> results = new List<IDSearchResult>();
            StringReader reader = new StringReader(text);
            for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
            {
                if (line.Trim().Length == 0) continue;
                string[] fields = SplitCsv(line);
                if (fields.Length != 3)
                    throw new FormatException("Wrong lookup line: " + line);
                results.Add(new IDSearchResult(fields[0], fields[1], (FinancialSecurityType)Enum.Parse(typeof(FinancialSecurityType), fields[2], true)));
            }
            AsyncDownloadCompleted?.Invoke(this, new IDSearchDownloadCompletedEventArgs(results.ToArray()));
        }

        private static string[] SplitCsv(string line)
        {
            List<string> fields = new List<string>();
            System.Text.StringBuilder field = new System.Text.StringBuilder();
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
