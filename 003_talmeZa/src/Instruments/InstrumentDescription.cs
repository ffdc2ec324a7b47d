/*
 * Describes a tradable instrument: its symbol, exchange, type, contract terms and per-destination
 * options. The constructor is private, so instances are built only through the static factories.
 * Each factory sets the type and the fields that type needs. Dated variants call the undated
 * factory, then add the expiry and clear the continuous flag. CreateEquity, CreateFutures and
 * CreateOption choose a factory from an InstrumentType. Unset numeric fields hold -1 and are
 * tested through the *_IsNull properties, while CUSIP and the continuous flag keep separate set
 * flags. Description is built from these fields when no text has been assigned.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Collections;

namespace talmeZa.Instruments
{
    public class InstrumentDescription
    {
        public string SymbolName;
        public string SymbolRoot;
        public InstrumentType InstrumentType;
        public string ExchangeAbbreviation;

        /// <summary>
        /// Exchange and symbol names as a data provider spells them, kept beside the platform's
        /// ExchangeAbbreviation and SymbolName.
        /// </summary>
        public string DataProviderExchangeName;
        public string DataProviderSymbolName;

        private string _description;

        /// <summary>
        /// CUSIP has a separate set flag rather than a sentinel value, so any int, including -1,
        /// counts as set once it is assigned.
        /// </summary>
        private int _CUSIP;
        private bool _CUSIP_IsNull = true;

        /// <summary>
        /// Defaults to true but counts as unset until it is assigned; the description checks the
        /// set flag before trusting the value.
        /// </summary>
        private bool _IsContinuousContract = true;
        private bool _IsContinuousContract_IsNull = true;

        /// <summary>
        /// Defaults to put; the factories for non-option types leave it unchanged.
        /// </summary>
        public bool IsPut = true;
        /// <summary>
        /// The value -1 means not set, both here and in the numeric fields below; the matching
        /// *_IsNull properties test for exactly -1.
        /// </summary>
        public double StrikePrice = -1;
        public int ExpiryYear = -1;
        public int ExpiryMonth = -1;

        public int PriceScaleID = -1;
        public double MinMove = -1;
        public double BigPointValue = -1;
        public int DailyLimit = -1;
        private bool _SupportsOpenInterest_IsNull;
        private bool _SupportsOpenInterest;

        public string Currency;
        
        /// <summary>
        /// Broker-side counterparts of the symbol fields; this class only stores them.
        /// </summary>
        public string BrokerDealerName;
        public string BrokerDealerSymbol;

        /// <summary>
        /// When true, UseExchangeInstrumentSettings is false even if some contract settings are
        /// still unset.
        /// </summary>
        public bool UseIncompleteInstrumentSettings;

        /// <summary>
        /// Private, so instances come only from the static factories below.
        /// </summary>
        private InstrumentDescription() {}

        /// <summary>
        /// Undated futures are marked continuous explicitly, so their description starts with
        /// "Continuous".
        /// </summary>
        public static InstrumentDescription CreateFutures(string symbolName, string symbolRoot, string exchangeAbbreviation) {
            return new InstrumentDescription {
                InstrumentType = InstrumentType.Futures,
                SymbolName = symbolName,
                SymbolRoot = symbolRoot,
                ExchangeAbbreviation = exchangeAbbreviation,
                IsContinuousContract = true,
            };
        }

        /// <summary>
        /// Builds the continuous form and then turns it into a dated contract. The expiry values
        /// are stored as given, without a range check.
        /// </summary>
        public static InstrumentDescription CreateFutures(string symbolName, string symbolRoot, string exchangeAbbreviation, int ExpiryYear, int ExpiryMonth) {
            var instrument = CreateFutures(symbolName, symbolRoot, exchangeAbbreviation);
            instrument.ExpiryYear = ExpiryYear;
            instrument.ExpiryMonth = ExpiryMonth;
            instrument.IsContinuousContract = false;
            return instrument;
        }

        /// <summary>
        /// Undated options are marked continuous, so the description omits the expiry and shows
        /// "Continuous" followed by the strike and the side.
        /// </summary>
        public static InstrumentDescription CreateFuturesOption(string symbolName, string symbolRoot, string exchangeAbbreviation, bool isPut, double strikePrice) {
            return new InstrumentDescription {
                InstrumentType = InstrumentType.FuturesOption,
                SymbolName = symbolName,
                SymbolRoot = symbolRoot,
                ExchangeAbbreviation = exchangeAbbreviation,
                IsPut = isPut,
                StrikePrice = strikePrice,
                IsContinuousContract = true,
            };
        }

        public static InstrumentDescription CreateFuturesOption(string symbolName, string symbolRoot, string exchangeAbbreviation, bool isPut, double strikePrice, int ExpiryYear, int ExpiryMonth) {
            var instrument = CreateFuturesOption(symbolName, symbolRoot, exchangeAbbreviation, isPut, strikePrice);
            instrument.ExpiryYear = ExpiryYear;
            instrument.ExpiryMonth = ExpiryMonth;
            instrument.IsContinuousContract = false;
            return instrument;
        }

        public static InstrumentDescription CreateStock(string symbolName, string symbolRoot, string exchangeAbbreviation) {
            return new InstrumentDescription {
                InstrumentType = InstrumentType.Stock,
                SymbolName = symbolName,
                SymbolRoot = symbolRoot,
                ExchangeAbbreviation = exchangeAbbreviation,
            };
        }

        /// <summary>
        /// Assigning CUSIP through the property also marks it as set.
        /// </summary>
        public static InstrumentDescription CreateStock(string symbolName, string symbolRoot, string exchangeAbbreviation, int CUSIP) {
            var instrument = CreateStock(symbolName, symbolRoot, exchangeAbbreviation);
            instrument.CUSIP = CUSIP;
            return instrument;
        }

        public static InstrumentDescription CreateStockOption(string symbolName, string symbolRoot, string exchangeAbbreviation, bool isPut, double strikePrice) {
            return new InstrumentDescription {
                InstrumentType = InstrumentType.StockOption,
                SymbolName = symbolName,
                SymbolRoot = symbolRoot,
                ExchangeAbbreviation = exchangeAbbreviation,
                IsPut = isPut,
                StrikePrice = strikePrice,
                IsContinuousContract = true,
            };
        }

        public static InstrumentDescription CreateStockOption(string symbolName, string symbolRoot, string exchangeAbbreviation, int CUSIP, bool isPut, double strikePrice) {
            var instrument = CreateStockOption(symbolName, symbolRoot, exchangeAbbreviation, isPut, strikePrice);
            instrument.CUSIP = CUSIP;
            return instrument;
        }

        /// <summary>
        /// The undated factory runs first; the expiry is then added and the continuous flag
        /// cleared.
        /// </summary>
        public static InstrumentDescription CreateStockOption(string symbolName, string symbolRoot, string exchangeAbbreviation, bool isPut, double strikePrice, int ExpiryYear, int ExpiryMonth) {
            var instrument = CreateStockOption(symbolName, symbolRoot, exchangeAbbreviation, isPut, strikePrice);
            instrument.ExpiryYear = ExpiryYear;
            instrument.ExpiryMonth = ExpiryMonth;
            instrument.IsContinuousContract = false;
            return instrument;
        }

        /// <summary>
        /// Chains the dated factory and then sets CUSIP, so the type, the expiry and the CUSIP are
        /// applied in that order.
        /// </summary>
        public static InstrumentDescription CreateStockOption(string symbolName, string symbolRoot, string exchangeAbbreviation, int CUSIP, bool isPut, double strikePrice, int ExpiryYear, int ExpiryMonth) {
            var instrument = CreateStockOption(symbolName, symbolRoot, exchangeAbbreviation, isPut, strikePrice, ExpiryYear, ExpiryMonth);
            instrument.CUSIP = CUSIP;
            return instrument;
        }

        /// <summary>
        /// The index, fund, cash, bond, spread, forex and composite factories set only the type,
        /// the symbols and the exchange. Expiry stays -1 and the continuous flag stays unset.
        /// </summary>
        public static InstrumentDescription CreateIndex(string symbolName, string symbolRoot, string exchangeAbbreviation) {
            return new InstrumentDescription {
                InstrumentType = InstrumentType.Index,
                SymbolName = symbolName,
                SymbolRoot = symbolRoot,
                ExchangeAbbreviation = exchangeAbbreviation,
            };
        }

        public static InstrumentDescription CreateCurrencyOption(string symbolName, string symbolRoot, string exchangeAbbreviation, bool isPut, double strikePrice) {
            return new InstrumentDescription {
                InstrumentType = InstrumentType.CurrencyOption,
                SymbolName = symbolName,
                SymbolRoot = symbolRoot,
                ExchangeAbbreviation = exchangeAbbreviation,
                IsPut = isPut,
                StrikePrice = strikePrice,
                IsContinuousContract = true,
            };
        }

        public static InstrumentDescription CreateCurrencyOption(string symbolName, string symbolRoot, string exchangeAbbreviation, bool isPut, double strikePrice, int ExpiryYear, int ExpiryMonth) {
            var instrument = CreateCurrencyOption(symbolName, symbolRoot, exchangeAbbreviation, isPut, strikePrice);
            instrument.ExpiryYear = ExpiryYear;
            instrument.ExpiryMonth = ExpiryMonth;
            instrument.IsContinuousContract = false;
            return instrument;
        }

        public static InstrumentDescription CreateMutualFund(string symbolName, string symbolRoot, string exchangeAbbreviation) {
            return new InstrumentDescription {
                InstrumentType = InstrumentType.MutualFund,
                SymbolName = symbolName,
                SymbolRoot = symbolRoot,
                ExchangeAbbreviation = exchangeAbbreviation,
            };
        }

        public static InstrumentDescription CreateMutualFund(string symbolName, string symbolRoot, string exchangeAbbreviation, int CUSIP) {
            var instrument = CreateMutualFund(symbolName, symbolRoot, exchangeAbbreviation);
            instrument.CUSIP = CUSIP;
            return instrument;
        }

        public static InstrumentDescription CreateMoneyMarketFund(string symbolName, string symbolRoot, string exchangeAbbreviation) {
            return new InstrumentDescription {
                InstrumentType = InstrumentType.MoneyMarketFund,
                SymbolName = symbolName,
                SymbolRoot = symbolRoot,
                ExchangeAbbreviation = exchangeAbbreviation,
            };
        }

        public static InstrumentDescription CreateIndexOption(string symbolName, string symbolRoot, string exchangeAbbreviation, bool isPut, double strikePrice) {
            return new InstrumentDescription {
                InstrumentType = InstrumentType.IndexOption,
                SymbolName = symbolName,
                SymbolRoot = symbolRoot,
                ExchangeAbbreviation = exchangeAbbreviation,
                IsPut = isPut,
                StrikePrice = strikePrice,
                IsContinuousContract = true,
            };
        }

        public static InstrumentDescription CreateIndexOption(string symbolName, string symbolRoot, string exchangeAbbreviation, bool isPut, double strikePrice, int ExpiryYear, int ExpiryMonth) {
            var instrument = CreateIndexOption(symbolName, symbolRoot, exchangeAbbreviation, isPut, strikePrice);
            instrument.ExpiryYear = ExpiryYear;
            instrument.ExpiryMonth = ExpiryMonth;
            instrument.IsContinuousContract = false;
            return instrument;
        }

        /// <summary>
        /// The cash description reads SymbolName, so it must be non-null before Description is
        /// read.
        /// </summary>
        public static InstrumentDescription CreateCash(string symbolName, string symbolRoot, string exchangeAbbreviation) {
            return new InstrumentDescription {
                InstrumentType = InstrumentType.Cash,
                SymbolName = symbolName,
                SymbolRoot = symbolRoot,
                ExchangeAbbreviation = exchangeAbbreviation,
            };
        }

        /// <summary>
        /// No factory gives a bond an expiry. The description prints a date for a bond only if
        /// ExpiryYear and ExpiryMonth are assigned directly.
        /// </summary>
        public static InstrumentDescription CreateBond(string symbolName, string symbolRoot, string exchangeAbbreviation) {
            return new InstrumentDescription {
                InstrumentType = InstrumentType.Bond,
                SymbolName = symbolName,
                SymbolRoot = symbolRoot,
                ExchangeAbbreviation = exchangeAbbreviation,
            };
        }

        public static InstrumentDescription CreateSpread(string symbolName, string symbolRoot, string exchangeAbbreviation) {
            return new InstrumentDescription {
                InstrumentType = InstrumentType.Spread,
                SymbolName = symbolName,
                SymbolRoot = symbolRoot,
                ExchangeAbbreviation = exchangeAbbreviation,
            };
        }

        public static InstrumentDescription CreateForex(string symbolName, string symbolRoot, string exchangeAbbreviation) {
            return new InstrumentDescription {
                InstrumentType = InstrumentType.Forex,
                SymbolName = symbolName,
                SymbolRoot = symbolRoot,
                ExchangeAbbreviation = exchangeAbbreviation,
            };
        }

        public static InstrumentDescription CreateComposite(string symbolName, string symbolRoot, string exchangeAbbreviation) {
            return new InstrumentDescription {
                InstrumentType = InstrumentType.Composite,
                SymbolName = symbolName,
                SymbolRoot = symbolRoot,
                ExchangeAbbreviation = exchangeAbbreviation,
            };
        }

        /// <summary>
        /// Builds the fallback description from the type name, the symbol root and, depending on
        /// the type, the contract terms. Type names come from the enum's ToString, so the text
        /// follows the InstrumentType member names.
        /// </summary>
        private string _create_standard_description() {
            // The invariant culture is applied only to the month abbreviation.
            var culture = CultureInfo.InvariantCulture;

            switch (InstrumentType) {
                case InstrumentType.Stock:
                case InstrumentType.Index:
                case InstrumentType.MutualFund:
                case InstrumentType.MoneyMarketFund:
                case InstrumentType.Spread:
                case InstrumentType.Forex:
                case InstrumentType.Composite:
                    // For example, a Stock with root XYZ gives "Stock XYZ".
                    return string.Format("{0} {1}", InstrumentType.ToString(), SymbolRoot);
                case InstrumentType.Bond:
                case InstrumentType.Futures:
                    // Only a flag that a factory explicitly set counts as continuous. Bonds never
                    // set it, so they take the dated path below only when an expiry was given.
                    if (!IsContinuousContract_IsNull && IsContinuousContract)
                        return string.Format("Continuous {0} {1}", InstrumentType.ToString(), SymbolRoot);
                    // A bond missing either expiry part gets the plain form; futures always go on
                    // to the dated form.
                    if (InstrumentType == InstrumentType.Bond && (ExpiryYear_IsNull || ExpiryMonth_IsNull))
                        return string.Format("{0} {1}", InstrumentType.ToString(), SymbolRoot);
                    // An expiry left at -1 makes this DateTime constructor throw
                    // ArgumentOutOfRangeException. The month prints as an upper-case three-letter
                    // abbreviation, so month 3 gives "MAR", followed by the last two digits of the
                    // year.
                    var date = new DateTime(ExpiryYear, ExpiryMonth, 1, 0, 0, 0);
                    return string.Format("{0}{1} {2} {3}", date.ToString("MMM", culture).ToUpper(), date.ToString("yy"), InstrumentType.ToString(), SymbolRoot);
                case InstrumentType.CurrencyOption:
                case InstrumentType.FuturesOption:
                case InstrumentType.IndexOption:
                case InstrumentType.StockOption:
                    // StrikePrice is formatted with the current culture, so its decimal separator
                    // depends on the machine's settings.
                    if (!IsContinuousContract_IsNull && IsContinuousContract)
                        return string.Format("Continuous {0} {1} {2} {3}", StrikePrice.ToString(), IsPut ? "PUT" : "CALL", InstrumentType.ToString(), SymbolRoot);
                    // Dated options need both expiry parts set, or this DateTime constructor
                    // throws.
                    var date2 = new DateTime(ExpiryYear, ExpiryMonth, 1, 0, 0, 0);
                    return string.Format("{0}{1} {2} {3} {4} {5}", date2.ToString("MMM", culture).ToUpper(), date2.ToString("yy"), StrikePrice.ToString(), IsPut ? "PUT" : "CALL", InstrumentType.ToString(), SymbolRoot);
                case InstrumentType.Cash:
                    var str = "";
                    // A name such as AAA.BBB splits into two parts and prints reversed as BBB/AAA.
                    // Any other shape leaves the pair text empty, so the result starts with a
                    // space.
                    var divided_symbol_name = SymbolName.Split('.');
                    if (divided_symbol_name.Length == 2) {
                        str = divided_symbol_name[1] + '/' + divided_symbol_name[0];
                    }
                    // For AAA.BBB with root R, this gives "BBB/AAA Cash R".
                    return string.Format("{0} {1} {2}", str, InstrumentType.ToString(), SymbolRoot);
                default:
                    // Reached for any InstrumentType not listed above.
                    throw new Exception("Unknown instrument type: " + this.InstrumentType.ToString());
            }
        }

        public string Description {
            get {
                // Null or empty means there is no custom text, so the standard description is
                // built and cached. Later changes to the fields do not refresh the cached value.
                if (_description == null || _description == string.Empty)
                    _description = _create_standard_description();
                return _description;
            }
            // Assigned text is trimmed, so whitespace-only text becomes empty and the getter then
            // rebuilds the standard description. A null value throws from Trim.
            set { _description = value.Trim(); }
        }

        public bool Description_IsNull {
            // Reflects only stored text, so it is true until Description is first read or set,
            // because the getter caches its generated value.
            get { return _description == null || _description.Length == 0; }
        }

        public bool ExpiryYear_IsNull {
            get { return ExpiryYear == -1; }
        }

        public bool ExpiryMonth_IsNull {
            get { return ExpiryMonth == -1; }
        }

        public bool CUSIP_IsNull {
            get { return _CUSIP_IsNull; }
        }

        public int CUSIP {
            get { return _CUSIP; }
            set {
                _CUSIP = value;
                _CUSIP_IsNull = false;
            }
        }

        public bool UseExchangeInstrumentSettings {
            // True when any of the five contract settings is still unset, unless
            // UseIncompleteInstrumentSettings is set. For example, MinMove set but PriceScaleID
            // still -1 gives true.
            get { return ((PriceScaleID_IsNull || MinMove_IsNull || BigPointValue_IsNull || DailyLimit_IsNull || SupportsOpenInterest_IsNull)) && !UseIncompleteInstrumentSettings; }
        }

        public bool IsContinuousContract {
            get { return _IsContinuousContract; }
            // Any assignment, true or false, marks the flag as set.
            set {
                _IsContinuousContract = value;
                _IsContinuousContract_IsNull = false;
            }
        }

        public bool IsContinuousContract_IsNull {
            get{ return _IsContinuousContract_IsNull; }
        }

        public bool PriceScaleID_IsNull {
            get { return PriceScaleID == -1; }
        }

        public bool MinMove_IsNull {
            // This is an exact comparison on a double, so only a value of exactly -1 counts as
            // unset.
            get { return MinMove == -1; }
        }

        public bool BigPointValue_IsNull {
            get { return BigPointValue == -1; }
        }

        public bool DailyLimit_IsNull {
            get { return DailyLimit == -1; }
        }

        public bool SupportsOpenInterest {
            get { return _SupportsOpenInterest; }
            // The setter leaves SupportsOpenInterest_IsNull unchanged.
            set { _SupportsOpenInterest = value; }
        }

        public bool SupportsOpenInterest_IsNull {
            get { return _SupportsOpenInterest_IsNull; }
        }

        public bool IsFutures {
            get { return InstrumentTypeHelper.IsFutures(InstrumentType); }
        }

        public bool IsOption {
            get { return InstrumentTypeHelper.IsOption(InstrumentType); }
        }

        /// <summary>
        /// Free-form key/value options for each destination; each dictionary has a matching method
        /// that flattens it to text.
        /// </summary>
        public Dictionary<string, string> DataProviderOptions = new Dictionary<string, string>();

        public string GetDataProviderOptionsString() {
            return GetSerializedString(DataProviderOptions);
        }

        public Dictionary<string, string> RealTimeDataProviderOptions = new Dictionary<string, string>();

        public string GetRealTimeDataProviderOptionsString() {
            return GetSerializedString(RealTimeDataProviderOptions);
        }

        public Dictionary<string, string> BrokerDealerOptions = new Dictionary<string, string>();

        public string GetBrokerDealerOptionsString() {
            return GetSerializedString(BrokerDealerOptions);
        }

        /// <summary>
        /// Writes the dictionary into a StringWriter and returns the collected text; an empty
        /// dictionary yields an empty string.
        /// </summary>
        private static string GetSerializedString(IDictionary dictionary) {
            using (var str = new StringWriter()) {
                Serialize(str, dictionary);
                str.Flush();
                return str.ToString();
            }
        }

        private static void Serialize(TextWriter writer, IDictionary dictionary) {
            foreach (object key in dictionary.Keys) {
                // Writes one line per entry as <key>value</key>, in the dictionary's enumeration
                // order. Keys and values are written as their ToString text without changes, and a
                // null value throws.
                writer.WriteLine("<{0}>{1}</{0}>", key.ToString(), dictionary[key].ToString());
            }
        }

        /// <summary>
        /// Maps a non-derivative type to its factory; futures, option types and any other unlisted
        /// type throw NotSupportedException.
        /// </summary>
        public static InstrumentDescription CreateEquity(InstrumentType instrumentType, string symbolName, string symbolRoot, string exchangeAbbreviation) {
            switch (instrumentType) {
                case InstrumentType.Bond:
                    return CreateBond(symbolName, symbolRoot, exchangeAbbreviation);
                case InstrumentType.Cash:
                    return CreateCash(symbolName, symbolRoot, exchangeAbbreviation);
                case InstrumentType.Composite:
                    return CreateComposite(symbolName, symbolRoot, exchangeAbbreviation);
                case InstrumentType.Forex:
                    return CreateForex(symbolName, symbolRoot, exchangeAbbreviation);
                case InstrumentType.Index:
                    return CreateIndex(symbolName, symbolRoot, exchangeAbbreviation);
                case InstrumentType.MoneyMarketFund:
                    return CreateMoneyMarketFund(symbolName, symbolRoot, exchangeAbbreviation);
                case InstrumentType.MutualFund:
                    return CreateMutualFund(symbolName, symbolRoot, exchangeAbbreviation);
                case InstrumentType.Spread:
                    return CreateSpread(symbolName, symbolRoot, exchangeAbbreviation);
                case InstrumentType.Stock:
                    return CreateStock(symbolName, symbolRoot, exchangeAbbreviation);
                default:
                    throw new NotSupportedException("Can't create instrument description: " + instrumentType.ToString());
            }
        }

        /// <summary>
        /// Only Futures is accepted. When continuousContract is true, the expiry arguments are
        /// ignored.
        /// </summary>
        public static InstrumentDescription CreateFutures(InstrumentType instrumentType, string symbolName, string symbolRoot, string exchangeAbbreviation, int ExpiryYear, int ExpiryMonth, bool continuousContract) {
            switch (instrumentType) {
                case InstrumentType.Futures:
                    if (continuousContract)
                        return CreateFutures(symbolName, symbolRoot, exchangeAbbreviation);
                    return CreateFutures(symbolName, symbolRoot, exchangeAbbreviation, ExpiryYear, ExpiryMonth);
                default:
                    throw new NotSupportedException("Can't create instrument description: " + instrumentType.ToString());
            }
        }

        /// <summary>
        /// Routes each option type to its factory. When continuousContract is true, the expiry
        /// arguments are dropped, and non-option types throw NotSupportedException.
        /// </summary>
        public static InstrumentDescription CreateOption(InstrumentType instrumentType, string symbolName, string symbolRoot, string exchangeAbbreviation, bool isPut, double strikePrice, int ExpiryYear, int ExpiryMonth, bool continuousContract) {
            switch (instrumentType) {
                case InstrumentType.CurrencyOption:
                    if (continuousContract)
                        return CreateCurrencyOption(symbolName, symbolRoot, exchangeAbbreviation, isPut, strikePrice);
                    return CreateCurrencyOption(symbolName, symbolRoot, exchangeAbbreviation, isPut, strikePrice, ExpiryYear, ExpiryMonth);
                case InstrumentType.FuturesOption:
                    if (continuousContract)
                        return CreateFuturesOption(symbolName, symbolRoot, exchangeAbbreviation, isPut, strikePrice);
                    return CreateFuturesOption(symbolName, symbolRoot, exchangeAbbreviation, isPut, strikePrice, ExpiryYear, ExpiryMonth);
                case InstrumentType.IndexOption:
                    if (continuousContract)
                        return CreateIndexOption(symbolName, symbolRoot, exchangeAbbreviation, isPut, strikePrice);
                    return CreateIndexOption(symbolName, symbolRoot, exchangeAbbreviation, isPut, strikePrice, ExpiryYear, ExpiryMonth);
                case InstrumentType.StockOption:
                    if (continuousContract)
                        return CreateStockOption(symbolName, symbolRoot, exchangeAbbreviation, isPut, strikePrice);
                    return CreateStockOption(symbolName, symbolRoot, exchangeAbbreviation, isPut, strikePrice, ExpiryYear, ExpiryMonth);
                default:
                    throw new NotSupportedException("Can't create instrument description: " + instrumentType.ToString());
            }
        }
    }
}
