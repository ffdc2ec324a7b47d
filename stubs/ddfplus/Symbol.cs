// Stand-in for the ddfplus client library's Symbol (outside code no registry serves): splits a
// ddfplus symbol into its parts. $SPX index, ^EURUSD forex, ESH24 / ESH4 future (root, month code,
// year), ES*1 continuous future, ZCN24|400C futures option (strike, C or P), five letters ending
// in X a mutual fund, anything else a stock.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ddfplus
{
    public class Symbol
    {
        public enum TypeConstants { Stock, Index, Intraday, MutualFund, Forex, Spot, Future }

        static readonly Regex Future = new Regex(@"^([A-Z0-9]{1,3}?)(?:([FGHJKMNQUVXZ])(\d{1,2})|\*\d)$");

        public Symbol(string symbol)
        {
            Name = symbol;
            Root = symbol;
            Year = -1;
            Type = TypeConstants.Stock;

            string contract = symbol;
            int bar = symbol.IndexOf('|');
            if (bar >= 0)
            {
                contract = symbol.Substring(0, bar);
                string strike = symbol.Substring(bar + 1);
                IsCall = strike.EndsWith("C");
                IsPut = strike.EndsWith("P");
                Strike = double.Parse(strike.TrimEnd('C', 'P'), CultureInfo.InvariantCulture);
            }

            Match future = Future.Match(contract);
            if (symbol.StartsWith("$"))
                Type = TypeConstants.Index;
            else if (symbol.StartsWith("^"))
                Type = TypeConstants.Forex;
            else if (future.Success)
            {
                Type = TypeConstants.Future;
                Root = future.Groups[1].Value;
                if (future.Groups[2].Success)
                {
                    Month = future.Groups[2].Value[0];
                    Year = int.Parse(future.Groups[3].Value);
                    if (future.Groups[3].Length == 1)
                        Year += DateTime.Now.Year % 100 / 10 * 10;
                }
            }
            else if (symbol.Length == 5 && symbol.EndsWith("X"))
                Type = TypeConstants.MutualFund;
        }

        public string Name { get; private set; }
        public string Root { get; private set; }
        public TypeConstants Type { get; private set; }

        /// <summary>Futures month code (F..Z); '\0' when there is none.</summary>
        public char Month { get; private set; }

        /// <summary>Two-digit contract year; -1 when there is none.</summary>
        public int Year { get; private set; }

        public bool IsCall { get; private set; }
        public bool IsPut { get; private set; }
        public double Strike { get; private set; }
    }
}
