using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

using melretix;
using melretix.Serialization;

using talmeZa.Data;
using talmeZa.Data.Providers;
using talmeZa.Data.Collections;
using talmeZa.Instruments;

using DataProviders.IQFeedAPI;

namespace DataProviders.IQFeed {

	/// <summary>
	/// The provider takes its work from base-class request properties (InstrumentLookupRequest,
	/// HistoricalBarRequest, RealTimeBarRequest, RealTimeQuotesRequest) inside the Process*
	/// overrides, and reports everything back through base On* methods rather than return values.
	/// </summary>
	[DataProvider("IQFeed [DTN.IQ]", "{3E5FE8C1-6318-41c5-8374-BC5B5EB58C2E}")]
	public class IQFeedDataProvider: DataProviderBase,

		ILookupDataProvider, IRealTimeBarDataProvider, IRealTimeDataProvider, IHistoricalBarDataProvider {

		#region Constants

		/// <summary>
		/// Highest serialized format version accepted; SerializeGlobalProperties refuses to load
		/// data whose ActualFormatVersion is above it.
		/// </summary>
		const int _current_version = 1;

		#endregion // Constants

		#region Fields

		/// <summary>
		/// Copied from the lookup request at the start of ProcessLookupRequest;
		/// process_instrument_lookup_result rejects results whose decoded security type differs
		/// from it, and each LookupResult uses it to decide whether a summary message is required.
		/// </summary>
		InstrumentType _lookup_instrument_type;
		static object _historical_request_lock = new object();
		/// <summary>
		/// Bars gathered by ProcessHistoricalRequest; the last-bar step of process_realtime_request
		/// reads, extends and emits this same collection, so it has to be filled before
		/// process_realtime_request(true) runs.
		/// </summary>
		BarCollection loaded_bars;
		/// <summary>
		/// Zone used for every conversion between feed timestamps and UTC, and for the local times
		/// placed in intraday history requests.
		/// </summary>
		CustomTimeZone EasternTimeZone;
		bool _disposed;
		/// <summary>
		/// Every socket a request method currently holds; access is always under Lock, so
		/// CloseAllOpenedSockets can close sockets that other threads are still reading.
		/// </summary>
		List<IQFeedSocket> _opened_sockets = new List<IQFeedSocket>();

		#endregion // Fields

		#region MarketID_t to Exchange abbreviation processing

		/// <summary>
		/// Maps the numeric market ID from field 44 of a fundamental message to an exchange
		/// abbreviation; filled once by the static constructor. Entries with an empty string are
		/// known IDs with no abbreviation.
		/// </summary>
		static Dictionary<int, string> MarketIDToExchangeAbbreviationAssociation = new Dictionary<int, string>();

		/// <summary>
		/// Uses Add, so a second run would throw on the first duplicate key; the static constructor
		/// is its only caller.
		/// </summary>
		private static void CreateMarketIDToExchangeAbbreviationAssociation() {
			MarketIDToExchangeAbbreviationAssociation.Add(1, "NASDAQ");
			MarketIDToExchangeAbbreviationAssociation.Add(2, "NASDSC");
			MarketIDToExchangeAbbreviationAssociation.Add(3, "NASD");
			MarketIDToExchangeAbbreviationAssociation.Add(4, "NASD");
			MarketIDToExchangeAbbreviationAssociation.Add(5, "NASD");
			MarketIDToExchangeAbbreviationAssociation.Add(6, "AMEX");
			MarketIDToExchangeAbbreviationAssociation.Add(7, "NYSE");
			MarketIDToExchangeAbbreviationAssociation.Add(8, "");
			MarketIDToExchangeAbbreviationAssociation.Add(9, "PHLX");
			MarketIDToExchangeAbbreviationAssociation.Add(10, "CSE");
			MarketIDToExchangeAbbreviationAssociation.Add(11, "PACIFI");
			MarketIDToExchangeAbbreviationAssociation.Add(12, "BOX");
			MarketIDToExchangeAbbreviationAssociation.Add(13, "CBOE");
			MarketIDToExchangeAbbreviationAssociation.Add(14, "OPRA");
			MarketIDToExchangeAbbreviationAssociation.Add(15, "NASD");
			MarketIDToExchangeAbbreviationAssociation.Add(16, "");
			MarketIDToExchangeAbbreviationAssociation.Add(17, "");
			MarketIDToExchangeAbbreviationAssociation.Add(18, "");
			MarketIDToExchangeAbbreviationAssociation.Add(20, "");
			MarketIDToExchangeAbbreviationAssociation.Add(27, "");
			MarketIDToExchangeAbbreviationAssociation.Add(30, "CBOT");
			MarketIDToExchangeAbbreviationAssociation.Add(31, "CBOT");
			MarketIDToExchangeAbbreviationAssociation.Add(32, "");
			MarketIDToExchangeAbbreviationAssociation.Add(33, "KCBOT");
			MarketIDToExchangeAbbreviationAssociation.Add(34, "CME");
			MarketIDToExchangeAbbreviationAssociation.Add(35, "MGE");
			MarketIDToExchangeAbbreviationAssociation.Add(36, "NYMEX");
			MarketIDToExchangeAbbreviationAssociation.Add(37, "COMEX");
			MarketIDToExchangeAbbreviationAssociation.Add(38, "NYBOT");
			MarketIDToExchangeAbbreviationAssociation.Add(39, "CFFE");
			MarketIDToExchangeAbbreviationAssociation.Add(40, "ONE");
			MarketIDToExchangeAbbreviationAssociation.Add(41, "NQLX");
			MarketIDToExchangeAbbreviationAssociation.Add(42, "CBOT");
			MarketIDToExchangeAbbreviationAssociation.Add(43, "CME");
			MarketIDToExchangeAbbreviationAssociation.Add(44, "EUREXUS");
			MarketIDToExchangeAbbreviationAssociation.Add(45, "NYMEX");
			MarketIDToExchangeAbbreviationAssociation.Add(50, "TSX");
			MarketIDToExchangeAbbreviationAssociation.Add(51, "MSE");
			MarketIDToExchangeAbbreviationAssociation.Add(52, "TSXVE");
			MarketIDToExchangeAbbreviationAssociation.Add(53, "");
			MarketIDToExchangeAbbreviationAssociation.Add(54, "WCE");
			MarketIDToExchangeAbbreviationAssociation.Add(60, "");
			MarketIDToExchangeAbbreviationAssociation.Add(61, "LIFFE");
			MarketIDToExchangeAbbreviationAssociation.Add(62, "LME");
			MarketIDToExchangeAbbreviationAssociation.Add(63, "IPE");
			MarketIDToExchangeAbbreviationAssociation.Add(64, "");
			MarketIDToExchangeAbbreviationAssociation.Add(65, "");
			MarketIDToExchangeAbbreviationAssociation.Add(66, "");
			MarketIDToExchangeAbbreviationAssociation.Add(67, "SGX");
			MarketIDToExchangeAbbreviationAssociation.Add(68, "EUREX");
			MarketIDToExchangeAbbreviationAssociation.Add(69, "ENID");
			MarketIDToExchangeAbbreviationAssociation.Add(70, "ENIR");
			MarketIDToExchangeAbbreviationAssociation.Add(71, "ENCOM");
			MarketIDToExchangeAbbreviationAssociation.Add(72, "TUL");
			MarketIDToExchangeAbbreviationAssociation.Add(73, "BARB");
			MarketIDToExchangeAbbreviationAssociation.Add(74, "");
			MarketIDToExchangeAbbreviationAssociation.Add(75, "");
			MarketIDToExchangeAbbreviationAssociation.Add(76, "");
			MarketIDToExchangeAbbreviationAssociation.Add(77, "");
		}

		/// <summary>
		/// Never returns null: an empty table entry and a missing ID both give "Undefined". For
		/// example 7 gives "NYSE", 8 gives "Undefined" and 19, which has no entry, also gives
		/// "Undefined".
		/// </summary>
		private string get_exchange_abbreviation(int marketID) {
			string abbreviation = null;
			if (MarketIDToExchangeAbbreviationAssociation.TryGetValue(
					marketID, out abbreviation)) {
				if(abbreviation == "") return "Undefined";
				return abbreviation;
			}
			return "Undefined";
		}
		#endregion

		#region Construction

		/// <summary>
		/// Builds the Eastern zone: a base offset of -300 minutes (UTC-5) and a 60-minute daylight
		/// shift that starts on the second Sunday of March at 2:00 and ends on the first Sunday of
		/// November at 2:00.
		/// </summary>
		public IQFeedDataProvider() {
			DaylightSavingSettings daylightSavingSettings = new DaylightSavingSettings();
			daylightSavingSettings.DaylightSavingDelta = 60;
			daylightSavingSettings.EndDaylightSavingWeek = DaylightSavingWeek.First;
			daylightSavingSettings.EndDayOfWeek = DayOfWeek.Sunday;
			daylightSavingSettings.EndHour = 2;
			daylightSavingSettings.EndMonth = 11;
			daylightSavingSettings.StartDaylightSavingWeek = DaylightSavingWeek.Second;
			daylightSavingSettings.StartDayOfWeek = DayOfWeek.Sunday;
			daylightSavingSettings.StartHour = 2;
			daylightSavingSettings.StartMonth = 3;
			EasternTimeZone = new CustomTimeZone("EST", "EDT", -300, daylightSavingSettings);
		}

		/// <summary>
		/// Runs once per process before any instance exists, so the market table is complete before
		/// the first lookup reads it.
		/// </summary>
		static IQFeedDataProvider() {
			CreateMarketIDToExchangeAbbreviationAssociation();
		}

		/// <summary>
		/// Only records disposal and forwards to the base; sockets are closed by Shutdown, not
		/// here.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (!_disposed) {
				_disposed = true;
			}
			base.Dispose(disposing);
		}

		#endregion // Construction

		#region ILookupDataProvider

		protected override void SetupEvents_Lookup(bool bind) { }
		/// <summary>
		/// Invariant culture for every date and number parsed from feed messages, so parsing
		/// doesn't depend on the machine's locale.
		/// </summary>
		CultureInfo _culture = CultureInfo.InvariantCulture;

		/// <summary>
		/// Turns one complete LookupResult into an InstrumentDescription and reports it through
		/// OnInstrumentLookupResult. It returns true only when a description was reported. The out
		/// flag tells ProcessLookupRequest what to do on false: true means watch the symbol again
		/// and wait for fresh messages, false means drop it for good. The flag becomes true once
		/// the security type has passed the check, and goes back to false on an exchange mismatch
		/// or on success.
		/// </summary>
		private bool process_instrument_lookup_result(LookupResult lookupResult, out bool reRequestInstrumentInfo) {
			reRequestInstrumentInfo = false;
			try {
				// If field 43 is null, the type stays Stock and the comparison with the requested
				// type is skipped.
				InstrumentType instrumentType = InstrumentType.Stock; // default type
				if (lookupResult.Fundamental[43] != null) { // security type
					switch (lookupResult.Fundamental[43].Trim()) {
						case "1":	instrumentType = InstrumentType.Stock;
									break;
						// Code 2 covers both stock and index options, so the requested type picks
						// between them; any other requested type rejects the result.
						case "2":	if(_lookup_instrument_type == InstrumentType.StockOption) {
										instrumentType = InstrumentType.StockOption;
									} else if(_lookup_instrument_type == InstrumentType.IndexOption) {
										instrumentType = InstrumentType.IndexOption;
									} else {
										return false;
									}
									break;
						case "3":	instrumentType = InstrumentType.MutualFund;
									break;
						case "4":	instrumentType = InstrumentType.MoneyMarketFund;
									break;
						case "5":	instrumentType = InstrumentType.Bond;
									break;
						case "6":	instrumentType = InstrumentType.Index;
									break;
						case "7":	return false;
						case "8":	instrumentType = InstrumentType.Futures;
									break;
						case "9":	instrumentType = InstrumentType.FuturesOption;
									break;
						case "10":	instrumentType = InstrumentType.Spread;
									break;
						case "11":	instrumentType = InstrumentType.Cash;
									break;
						case "12":	return false;
						case "13":	return false;
						case "14":	return false;
						case "15":	instrumentType = InstrumentType.Futures;
									break;
						case "16":	instrumentType = InstrumentType.Forex;
									break;
						default:	return false;
					}
					// A type mismatch returns while the re-request flag is still false, so the
					// caller unwatches the symbol instead of asking again.
					if (instrumentType != _lookup_instrument_type) return false;
				}

				// From here on, a false return keeps this flag true unless cleared again, so the
				// caller re-sends the watch command rather than dropping the symbol.
				reRequestInstrumentInfo = true;

				// Stays 0 when field 44 is null; 0 has no table entry, so the exchange becomes
				// "Undefined".
				int marketID = 0;

				if (lookupResult.Fundamental[44] != null) { // exchange ID
					// A non-numeric market ID rejects the result but keeps the re-request flag
					// set.
					if (int.TryParse(lookupResult.Fundamental[44].Trim(),
						out marketID) == false){
						return false;
					}
				}

				string exchangeAbbreviation = get_exchange_abbreviation(marketID);
				if (exchangeAbbreviation == null) {
					reRequestInstrumentInfo = false;
					return false;
				}

				// With an exchange filter on the request, only an exact abbreviation match passes;
				// a filter of "NYSE" with market ID 1 ("NASDAQ") rejects the symbol for good.
				if (InstrumentLookupRequest.Exchange != null &&
					InstrumentLookupRequest.Exchange.Abbreviation != exchangeAbbreviation){
					reRequestInstrumentInfo = false;
					return false;
				}

				// Field 1 is the symbol, trimmed and upper-cased. If it is null or empty, no
				// description is built and the method ends with false while the re-request flag is
				// still true.
				string symbol = ((lookupResult.Fundamental[1]	!= null) &
								 (lookupResult.Fundamental[1]	!= "")) ?
								 lookupResult.Fundamental[1].Trim().ToUpper() :
								 null;

				// Field 24, when present, becomes the description text of the instrument.
				string name = ((lookupResult.Fundamental[24]	!= null) &
								 (lookupResult.Fundamental[24]	!= "")) ?
								 lookupResult.Fundamental[24].Trim() :
								 null;

				if (symbol != null) {
					InstrumentDescription instrumentDescription = null;

					if (instrumentType == InstrumentType.Stock) {
						instrumentDescription = InstrumentDescription.CreateStock(symbol, symbol, exchangeAbbreviation);
					} else if (instrumentType == InstrumentType.Futures || instrumentType == InstrumentType.FuturesOption ||
								instrumentType == InstrumentType.StockOption || instrumentType == InstrumentType.IndexOption ||
								instrumentType == InstrumentType.CurrencyOption) {
						// first need to get expiry date
						DateTime expiryDate = DateTime.MinValue;
						// The expiry comes from summary field 33, or from field 30 if that fails,
						// both as MM/dd/yyyy. A failed TryParseExact leaves DateTime.MinValue,
						// which the next checks treat as "not found".
						if (lookupResult.Summary[33] != null &&
							lookupResult.Summary[33] != "") {
							DateTime.TryParseExact(lookupResult.Summary[33].Trim(),
									"MM/dd/yyyy",
									_culture.DateTimeFormat,
									DateTimeStyles.None,
									out expiryDate);
						}

						if (expiryDate == DateTime.MinValue && lookupResult.Summary[30] != null &&
							lookupResult.Summary[30] != "") {
							DateTime.TryParseExact(lookupResult.Summary[30].Trim(),
									"MM/dd/yyyy",
									_culture.DateTimeFormat,
									DateTimeStyles.None,
									out expiryDate);
						}

						// Without a parsed expiry, every futures or option result is rejected with
						// the re-request flag set.
						if (expiryDate == DateTime.MinValue) {
							return false; // either no expiry found, or no option series are returned
						}

						// IsPut comes from the side of the chain reply that listed the symbol;
						// symbols added through RequestSymbolInfo keep the default of true.
						bool isPut = lookupResult.IsPut;
						// Summary field 22 is the strike, and an empty field counts as 0. A
						// non-numeric value throws, and the outer catch reports it through
						// OnError.
						double strike = lookupResult.Summary[22] != string.Empty ?
							double.Parse(lookupResult.Summary[22], _culture.NumberFormat) :
							0;
						// Options need a non-zero strike; futures may have 0.
						if (instrumentType != InstrumentType.Futures && strike == 0) {
							return false; // something wrong here
						}
						switch (instrumentType) {
							case InstrumentType.Futures:
								instrumentDescription = InstrumentDescription.CreateFutures(symbol, "",
											exchangeAbbreviation);
								break;
							case InstrumentType.FuturesOption:
								instrumentDescription = InstrumentDescription.CreateFuturesOption(symbol, "",
											exchangeAbbreviation, isPut, strike);
								break;
							case InstrumentType.StockOption:
								instrumentDescription = InstrumentDescription.CreateStockOption(symbol, "",
											exchangeAbbreviation, isPut, strike);
								break;
							case InstrumentType.IndexOption:
								instrumentDescription = InstrumentDescription.CreateIndexOption(symbol, "",
											exchangeAbbreviation, isPut, strike);
								break;
							case InstrumentType.CurrencyOption:
								instrumentDescription = InstrumentDescription.CreateCurrencyOption(symbol, "",
											exchangeAbbreviation, isPut, strike);
								break;
							default:
									this.OnUnsupportedInstrumentType(instrumentType);
								break;
						}

						// Dated contracts are marked non-continuous and take their month and year
						// from the expiry, with the day dropped.
						if (expiryDate != DateTime.MinValue) {
							instrumentDescription.IsContinuousContract = false;
							instrumentDescription.ExpiryMonth = expiryDate.Month;
							instrumentDescription.ExpiryYear = expiryDate.Year;
						}
					} else if (instrumentType == InstrumentType.Bond) {
						instrumentDescription = InstrumentDescription.CreateBond(symbol, "", exchangeAbbreviation);
					} else if (instrumentType == InstrumentType.Cash) {
						instrumentDescription = InstrumentDescription.CreateCash(symbol, "", exchangeAbbreviation);
					} else if (instrumentType == InstrumentType.Composite) {
						instrumentDescription = InstrumentDescription.CreateComposite(symbol, "", exchangeAbbreviation);
					} else if (instrumentType == InstrumentType.Forex) {
						instrumentDescription = InstrumentDescription.CreateForex(symbol, "", exchangeAbbreviation);
					} else if (instrumentType == InstrumentType.Index) {
						instrumentDescription = InstrumentDescription.CreateIndex(symbol, "", exchangeAbbreviation);
					} else if (instrumentType == InstrumentType.MoneyMarketFund) {
						instrumentDescription = InstrumentDescription.CreateMoneyMarketFund(symbol, "", exchangeAbbreviation);
					} else if (instrumentType == InstrumentType.MutualFund) {
						instrumentDescription = InstrumentDescription.CreateMutualFund(symbol, "", exchangeAbbreviation);
					} else if (instrumentType == InstrumentType.Spread) {
						instrumentDescription = InstrumentDescription.CreateSpread(symbol, "", exchangeAbbreviation);
					} else {
						this.OnUnsupportedInstrumentType(instrumentType);
						return false;
					}


					// Success clears the re-request flag, so the caller removes the symbol and
					// sends the unwatch command.
					if (instrumentDescription != null) {
						if (name != null)
							instrumentDescription.Description = name;

						this.OnInstrumentLookupResult(instrumentDescription);

						reRequestInstrumentInfo = false;

						return true;
					}
				}
			} catch (Exception ex) {
				// Any exception during decoding is reported through OnError, and the method
				// returns false with whatever re-request flag was set before the failure.
				OnError(ex.Message);
			}
			return false;
		}

		/// <summary>
		/// Connects a lookup socket and a Level 1 socket, completes the key handshake and builds
		/// one search command from the requested type. Both sockets are then polled in one loop
		/// with a 10 ms sleep: each symbol found is watched on the Level 1 socket, and its F and P
		/// messages fill a LookupResult until process_instrument_lookup_result can decide on it. A
		/// closed socket restarts the whole procedure with new sockets; a connection failure ends
		/// it.
		/// </summary>
		protected override void ProcessLookupRequest() {

			// Symbols still waiting for complete information, keyed by symbol. An entry leaves
			// when it is decided or reported as not found, and the loop's exit check waits for
			// this set to empty.
			Dictionary<string, LookupResult> lookupInstruments = new Dictionary<string, LookupResult>();
			// Every symbol RequestSymbolInfo has ever watched in this request, so a symbol that
			// has already left lookupInstruments is not watched a second time.
			Dictionary<string, string> processedInstruments = new Dictionary<string, string>();
			IQFeedSocket lookupSocket = null, informationSocket = null;

			// Seconds to wait after the exit condition first holds, so that late replies can still
			// arrive.
			const int timeDelayForExit = 3;

			// for LookupSocket
			const string protocolFutures = "CFU,{0},FGHJKMNQUVXZ,5678901234\r\n";
			const string protocolFuturesOptions = "CFO,{0},pc,FGHJKMNQUVXZ,5678901234\r\n";
			const string protocolIndexOrStockOptions = "CEO,{0},pc,ABCDEFGHIJKLMNOPQRSTUVWX\r\n";
			const string protocolBySecurityType = "SBF,s,{0},t,{1}\r\n";

			// for InformationSocket
			const int lastRequestTimeOutInSec = 2;
			const string protocolRealtime = "r{0}\r\n";
			const string protocolWatch = "w{0}\r\n";

			// Stored in the field so the decoder and every new LookupResult use the requested
			// type.
			_lookup_instrument_type = InstrumentLookupRequest.InstrumentType;

			// Becomes true when the search ends or reports no matches, or right away for real-time
			// lookups that send no search. It is declared outside the retry loop, so a retry keeps
			// a value already set.
			bool allRequestsSend = false;
			bool shouldRepeatLookupRequest;

			// Retry loop: only a SocketClosedException sets shouldRepeatLookupRequest. The finally
			// block first closes both sockets and clears both dictionaries, so each retry starts
			// with new sockets and empty state.
			do {
				shouldRepeatLookupRequest = false; // no repeat by default

				try {
					try {
						const int LookupPortDefaultValue = 9100;
						const int Level1PortDefaultValue = 5009;

						// Registry.GetValue returns the default string only when the key exists
						// and the value does not; a value found is parsed as a port number.
						object lookupPort = Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\DTN\IQFeed\Startup", "LookupPort", LookupPortDefaultValue.ToString());
						lookupSocket = new IQFeedSocket("localhost", int.Parse(lookupPort as string));
						this.connect_to_iqfeed(lookupSocket);
						// Registered under Lock, so Shutdown can close it while this thread is
						// still polling.
						lock (Lock) { _opened_sockets.Add(lookupSocket); }

						object level1Port = Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\DTN\IQFeed\Startup", "Level1Port", Level1PortDefaultValue.ToString());
						informationSocket = new IQFeedSocket("localhost", int.Parse(level1Port as string));
						this.connect_to_iqfeed(informationSocket);
						lock (Lock) { _opened_sockets.Add(informationSocket); }

						bool keyOK = false;

						// Handshake: reads lines until one starts with "S,KEYOK". Any other
						// "S,KEY" line is written back with CRLF added, and all other lines are
						// ignored. There is no shutdown check, so the loop ends only on the OK
						// line or on an exception from Read.
						while (!keyOK) {
							string EntireBuffer = informationSocket.Read();

							if (EntireBuffer != string.Empty) {
								// Online help for 'Checking Status' (accept both key)
								if (EntireBuffer.StartsWith("S,KEY")) {
									if (EntireBuffer.StartsWith("S,KEYOK")) {
										keyOK = true;
										continue;
									}
									informationSocket.Write(EntireBuffer + "\r\n");
								}
							}
						}

						// Futures and option types use chain commands whose reply lists contract
						// symbols. All other types use a search by security type, whose reply has
						// one line per matching symbol.
						bool searchSingleInstrument = InstrumentLookupRequest.InstrumentType == InstrumentType.StockOption ||
							InstrumentLookupRequest.InstrumentType == InstrumentType.FuturesOption ||
							InstrumentLookupRequest.InstrumentType == InstrumentType.IndexOption ||
							InstrumentLookupRequest.InstrumentType == InstrumentType.CurrencyOption ||
							InstrumentLookupRequest.InstrumentType == InstrumentType.Futures;

						// Stays null for types with no command; that case ends in
						// OnUnsupportedInstrumentType, with no sockets polled.
						string lookupRequest; // format of this request depends on search criteria

						if (!searchSingleInstrument) {
							string securityType;
							switch (InstrumentLookupRequest.InstrumentType) {
								case InstrumentType.Bond:			securityType = "5";		// Use '5' for Bond
									break;
								case InstrumentType.Cash:			securityType = "11";	// Use '11' for Cash
									break;
								case InstrumentType.Composite:		securityType = "7 12 13 14 17 18";	// Use '7' (Corporate), '12' (Global', '13' (Municipal),
																						// '14' (US Corp), '17' (US Global), '18' (US Munis) for Composite
									break;
								case InstrumentType.CurrencyOption:	securityType = "2";		// Use '2' for CurrencyOption
									break;
								case InstrumentType.Forex:			securityType = "16";	// Use '16' for FOREX
									break;
								case InstrumentType.Futures:			securityType = "8 15";	// Use '8' (Ind./Comm.) or '15' (Commodity) for Futures
									break;
								case InstrumentType.FuturesOption:	securityType = "9";		// Use '9' for FutureOption
									break;
								case InstrumentType.Index:			securityType = "6";		// Use '6' for Index
									break;
								case InstrumentType.IndexOption:	securityType = "2";		// Use '2' for IndexOption
									break;
								case InstrumentType.MoneyMarketFund: securityType = "4";	// Use '4' for Money Market Fund
									break;
								case InstrumentType.MutualFund:		securityType = "3";		// Use '3' for Mutual Fund
									break;
								case InstrumentType.Spread:			securityType = "10";	// Use '10' for Spread
									break;
								case InstrumentType.Stock:			securityType = "1";		// Use '1' for Stock
									break;
								case InstrumentType.StockOption:	securityType = "2";		// Use '2' for Stock Option
									break;
								default:
									securityType = null;
									break;
							}
							if (securityType != null) {
								// For example, a root of "abc" with type Stock gives
								// "SBF,s,ABC,t,1" followed by CRLF.
								lookupRequest = string.Format(protocolBySecurityType,
									InstrumentLookupRequest.SymbolOrRoot.ToUpper(), securityType);
							} else {
								lookupRequest = null;
							}
						} else {
							switch (InstrumentLookupRequest.InstrumentType) {
								case InstrumentType.Futures:
									lookupRequest = string.Format(protocolFutures, InstrumentLookupRequest.SymbolOrRoot.ToUpper());
									break;
								case InstrumentType.FuturesOption:
									lookupRequest = string.Format(protocolFuturesOptions, InstrumentLookupRequest.SymbolOrRoot.ToUpper());
									break;
								case InstrumentType.StockOption:
								// Stock and index options send the same chain command; the decoder
								// later tells them apart by the requested type.
								case InstrumentType.IndexOption: // all option request types return the same
									lookupRequest = string.Format(protocolIndexOrStockOptions, InstrumentLookupRequest.SymbolOrRoot.ToUpper());
									break;
								default:
									lookupRequest = null;
									break;
							}
						}
						if (lookupRequest != null) {
							DateTime exitTime = DateTime.MinValue;
							TimeSpan timeDelayToExit = new TimeSpan(0, 0, timeDelayForExit); // delay before exiting
							DateTime lastRequestTime = System.DateTime.Now;
							TimeSpan lastRequestTimeOut = new TimeSpan(0, 0, lastRequestTimeOutInSec); // Time out between last requests

							// The typed symbol is watched first, so an exact match is reported
							// even when the search lists it too; processedInstruments stops a
							// second watch of that symbol.
							this.RequestSymbolInfo(informationSocket, lookupInstruments, processedInstruments, InstrumentLookupRequest.SymbolOrRoot.ToUpper());

							// Real-time lookups of non-chain types send no search and only resolve
							// the typed symbol, so allRequestsSend is set at once and the loop can
							// end when that symbol is decided.
							if (!InstrumentLookupRequest.RealTimeLookup || searchSingleInstrument) {
								lookupSocket.Write(lookupRequest);
							} else {
								allRequestsSend = true;
							}

							// Each pass reads at most one line from each socket, checks the exit
							// condition and sleeps 10 ms. The loop also stops when the lookup
							// socket disconnects.
							do { // request loop
								if (lookupSocket.IsDataAvailable) {
									string ss = lookupSocket.Read();
									if (ss != null) {
										ss = ss.Trim();

										// A syntax error is reported but the loop goes on. An
										// error text of exactly " !NONE!", meaning no matches,
										// counts as the end of the search instead of an error.
										if (ss.StartsWith("!SYNTAX_ERROR!")) {
											this.OnError("DTN.IQ Syntax Error");
										} else if (ss.StartsWith("!ERROR!")) {
											string errMsg = ss.Substring(7);
											if (errMsg != " !NONE!") {
												this.OnError(errMsg);
											} else {
												allRequestsSend = true;
											}
										}
										if (ss.StartsWith("!ENDMSG!")) {
											allRequestsSend = true;
										} else if (!searchSingleInstrument) {
											// A search reply line is split into at most 4 parts,
											// so commas inside the final description stay in one
											// field. Only the symbol leads to further requests,
											// and a non-numeric history flag throws into the outer
											// catch.
											string[] parsedString = ss.Split(new char[] { ',' }, 4);
											if (parsedString.Length == 4) {
												string symbol = parsedString[0].ToUpper();

												int historyExists = int.Parse(parsedString[1]);
												int dailyHistoryExists = int.Parse(parsedString[2]);
												string description = parsedString[3];


												this.RequestSymbolInfo(informationSocket, lookupInstruments, processedInstruments, symbol);

												// Every new symbol resets the idle timer, so a long
												// search reply doesn't trigger the idle exit.
												lastRequestTime = System.DateTime.Now;
											}

										} else {
											// Chain reply: symbols before the colon are created
											// with isPut false and those after it with isPut true.
											// A line without a colon treats every symbol as false.
											// Each symbol is watched and resets the idle timer.
											string[] parsedString = ss.Split(new char[] { ':' }, 2);

											if (parsedString.Length == 2 && parsedString[0] != null && parsedString[1] != null) {
												foreach (string symbol in parsedString[0].Split(new char[] { ',' })) {
													if (symbol != string.Empty) {
														lookupInstruments.Add(symbol, new LookupResult(symbol, this._lookup_instrument_type, false));
														lastRequestTime = System.DateTime.Now;
														informationSocket.Write(string.Format(protocolWatch, symbol));
													}
												}

												foreach (string symbol in parsedString[1].Split(new char[] { ',' })) {
													if (symbol != string.Empty) {
														lookupInstruments.Add(symbol, new LookupResult(symbol, this._lookup_instrument_type, true));
														lastRequestTime = System.DateTime.Now;
														informationSocket.Write(string.Format(protocolWatch, symbol));
													}
												} // Read the second field
											} else {
												foreach (string symbol in parsedString[0].Split(new char[] { ',' })) {
													if (symbol != string.Empty) {
														lookupInstruments.Add(symbol, new LookupResult(symbol, this._lookup_instrument_type, false));
														lastRequestTime = System.DateTime.Now;
														informationSocket.Write(string.Format(protocolWatch, symbol));
													}
												}
											}
										}

									}
								}

								// Also checked between the two sockets, so a shutdown stops the
								// lookup before the Level 1 line is handled.
								if (IsShutdown) break;

								if (informationSocket.IsDataAvailable) {

									string infoResult = informationSocket.Read();
									if (infoResult != null) {
										infoResult = infoResult.Trim();

										// Key-status lines can come again during the session; any
										// line that isn't OK is written back as in the handshake.
										if (infoResult.StartsWith("S,KEY")) {
											if (infoResult.StartsWith("S,KEYOK") == false)
												informationSocket.Write(infoResult + "\r\n");
										} else if (infoResult.StartsWith("P") || infoResult.StartsWith("F")) {
											// Field 1 of P and F messages is the symbol, and only
											// pending symbols are updated. A P message needs at
											// least 60 fields and an F message at least 48 to be
											// stored; a shorter one still leads to the
											// completeness check below.
											string[] summaryOrFundamentalinfo = infoResult.Split(new char[] { ',' });

											if (summaryOrFundamentalinfo.Length >= 2) {
												string symbol = summaryOrFundamentalinfo[1];

												LookupResult lookupResult = null;

												if (lookupInstruments.TryGetValue(symbol, out lookupResult)) {
													if ((infoResult.StartsWith("P") && summaryOrFundamentalinfo.Length >= 60)) {
														lookupResult.Summary = summaryOrFundamentalinfo;
														lastRequestTime = System.DateTime.Now;
													} else if ((infoResult.StartsWith("F") && summaryOrFundamentalinfo.Length >= 48)) {
														lookupResult.Fundamental = summaryOrFundamentalinfo;
														lastRequestTime = System.DateTime.Now;
													}

													// When decided, either by success or by a rejection
													// without re-request, the symbol is removed and
													// unwatched with "r". A rejection that asks for a
													// re-request keeps it pending and sends "w" again to
													// get fresh messages.
													if (lookupResult.IsComplete) {
														bool reRequestInstrumentInfo = false;

														if (this.process_instrument_lookup_result(lookupResult, out reRequestInstrumentInfo) ||
																	reRequestInstrumentInfo == false) {
															lookupInstruments.Remove(lookupResult.Symbol);
															informationSocket.Write(string.Format(protocolRealtime, symbol.ToUpper()));
														} else {
															informationSocket.Write(string.Format(protocolWatch, symbol));
														}
													}
												}
											}
										} else if (infoResult.StartsWith("Q") && infoResult.Contains("Not Found")) {
											// A quote message containing "Not Found" drops the
											// symbol named in field 1 from the pending set, so it
											// no longer holds up completion.
											string[] summaryOrFundamentalinfo = infoResult.Split(new char[] { ',' });

											if (summaryOrFundamentalinfo.Length > 0) {
												string symbol = summaryOrFundamentalinfo[1];

												lookupInstruments.Remove(symbol);
											}
										}
									}
								}

								// The exit takes two passes. The first pass on which all requests
								// are sent and nothing is pending, or 2 s have passed without
								// activity, records exitTime. A later pass exits once 3 s have
								// passed since exitTime or the 2 s idle limit is reached. For
								// example, the set empties at t=0 and no more lines arrive:
								// exitTime is 0, and the loop exits near t=2. exitTime is never
								// reset, so new activity only delays the exit until the 3 s mark.
								if ((allRequestsSend && lookupInstruments.Count == 0) || (DateTime.Now - lastRequestTime) >= lastRequestTimeOut) {
									if (exitTime == DateTime.MinValue) {
										exitTime = DateTime.Now;
									} else if ((DateTime.Now - exitTime) >= timeDelayToExit || (DateTime.Now - lastRequestTime) >= lastRequestTimeOut) {
										OnInstrumentLookupComplete();
										break; // Exit request loop
									}
								}
								if (IsShutdown) break;
								Sleep(10);

								// A lost global feed connection ends the loop without
								// OnInstrumentLookupComplete.
								if (IsShutdown || !IQFeedAPI.IQFeed.IsConnected) break;
							} while (lookupSocket.Connected);
						} else {
							this.OnUnsupportedInstrumentType(InstrumentLookupRequest.InstrumentType);
						}
					} catch (ConnectionErrorException connectionErrorException) {
						// A connection failure reports through OnConnectionError and ends the
						// lookup with no retry; the finally block still closes the sockets.
						this.OnConnectionError(connectionErrorException.Message);
						return;
					} catch (SocketClosedException) {
						// A socket closed during the lookup restarts the whole procedure; see the
						// retry loop above.
						shouldRepeatLookupRequest = true;
					} catch (Exception exception) {
						this.OnError(exception.Message);
					}
				} finally {
					// Removing instruments from subscriber list
					if (lookupSocket != null && lookupSocket.Connected && informationSocket != null && informationSocket.Connected) {
						foreach (string symbol in lookupInstruments.Keys) {
							informationSocket.Write(string.Format("r{0}\r\n", symbol.ToUpper()));
						}
					}
					if (lookupInstruments != null) {
						lookupInstruments.Clear();
					}
					if (processedInstruments != null) {
						processedInstruments.Clear();
					}

					if (lookupSocket != null) {
						// The socket is taken off the shared list under Lock before being closed,
						// so CloseAllOpenedSockets won't touch it afterwards; setting it to null
						// lets a retry start cleanly.
						lock (Lock) { _opened_sockets.Remove(lookupSocket); }

						if (lookupSocket.Connected) {
							lookupSocket.Close();
						}
						lookupSocket = null;
					}

					if (informationSocket != null) {
						lock (Lock) { _opened_sockets.Remove(informationSocket); }

						if (informationSocket.Connected) {
							informationSocket.Close();
						}
						informationSocket = null;
					}
				}
			} while (shouldRepeatLookupRequest == true); // do request loop
		}

		/// <summary>
		/// Adds and watches a symbol only if it is neither pending nor already processed. For
		/// example, the root "ABC" is watched at the start, and "ABC" in a later search reply is
		/// ignored. The new LookupResult keeps the default IsPut.
		/// </summary>
		private void RequestSymbolInfo(IQFeedSocket information_socket, Dictionary<string, LookupResult> lookup_instruments, Dictionary<string, string> processed_instruments, string symbol) {
			if(!lookup_instruments.ContainsKey(symbol) && !processed_instruments.ContainsKey(symbol)) {
				lookup_instruments.Add(symbol, new LookupResult(symbol, _lookup_instrument_type));
				processed_instruments.Add(symbol, symbol);
				information_socket.Write(string.Format("w{0}\r\n", symbol));
			}
		}
		#endregion

		#region IRealTimeBarDataProvider
		public bool SingletonRealTimeDataProvider { get { return false; } }

		protected override void SetupEvents_RealTimeBar(bool bind) { }
		protected override void SetupEvents_RealTimeQuotes(bool bind) { }

		/// <summary>
		/// Bar and quote requests share one streaming loop with the last-bar step off. Bars are fed
		/// by trades through OnNewTrade, and quotes are sent only while RealTimeQuotesRequest is
		/// set.
		/// </summary>
		protected override void ProcessRealTimeBarRequest() {
			base.ProcessRealTimeBarRequest();
			process_realtime_request(false);
		}
		protected override void ProcessRealTimeQuotesRequest() {
			base.ProcessRealTimeQuotesRequest();
			process_realtime_request(false);
		}

		/// <summary>
		/// Opens one Level 1 socket, completes the key handshake and watches the current
		/// instrument, then handles one line per pass. Q lines can become trades and quotes, P
		/// lines set the delay state and, with the flag on, finish the historical bars, and T lines
		/// give the server time. The loop stops on shutdown, on a lost global connection or on a
		/// closed socket; a stop that isn't a shutdown is turned into a connection error. The
		/// finally block unwatches the symbol and closes the socket.
		/// </summary>
		private void process_realtime_request(bool need_to_get_last_realtime_bar) {
			IQFeedSocket informationSocket = null;

			try {

				const int Level1PortDefaultValue = 5009;

				const string protocolWatch = "w{0}\r\n";

				object level1Port = Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\DTN\IQFeed\Startup", "Level1Port", Level1PortDefaultValue.ToString());
				informationSocket = new IQFeedSocket("localhost", int.Parse(level1Port as string));
				this.connect_to_iqfeed(informationSocket);
				lock (Lock) { _opened_sockets.Add(informationSocket); }

				bool keyOK = false;

				// Same handshake as in the lookup: wait for "S,KEYOK" and write back any other
				// key-status line.
				while (keyOK == false) {
					string ss = informationSocket.Read();
					if (ss != string.Empty) {
						// Online help for 'Checking Status' (accept both key)
						if (ss.StartsWith("S,KEY")) {
							if (ss.StartsWith("S,KEYOK")) {
								keyOK = true;
								continue;
							}
							informationSocket.Write(ss + "\r\n");
						}
					}
				}

				// The symbol name is upper-cased here and in the unwatch sent from the finally
				// block, so both commands name the same symbol.
				informationSocket.Write(string.Format(protocolWatch, this.CurrentInstrument.SymbolName.ToUpper()));
				
				do {
					string infoResult = informationSocket.Read();
					if (infoResult != null) {
						infoResult = infoResult.Trim();
						if (infoResult.StartsWith("S,KEY")) {
							if (infoResult.StartsWith("S,KEYOK") == false)
								informationSocket.Write(infoResult + "\r\n");
						} else if (infoResult.StartsWith("Q") && !need_to_get_last_realtime_bar) {
							string[] summaryOrFundamentalinfo = infoResult.Split(new char[] { ',' });

							if (summaryOrFundamentalinfo.Length >= 60) {
								// Field 17 holds a time with a one-letter marker at the end, and
								// only "t" is handled as a trade. For example, "14:30:05t" gives
								// marker "t" and time "14:30:05"; an empty field gives "" and is
								// skipped.
								string tradeTimestring = summaryOrFundamentalinfo[17] != string.Empty ? summaryOrFundamentalinfo[17].Substring(summaryOrFundamentalinfo[17].Length - 1, 1) : "";
								if(tradeTimestring == "t") {
									// Field 3 is the trade price and field 7 the size; a value
									// that doesn't parse throws and ends the stream through the
									// general catch.
									double tradePrice = double.Parse(summaryOrFundamentalinfo[3], _culture);
									int tradeSize = int.Parse(summaryOrFundamentalinfo[7], _culture);

									tradeTimestring = summaryOrFundamentalinfo[17].Substring(0, summaryOrFundamentalinfo[17].Length - 1);
									// Times of 8 or more characters are parsed as HH:mm:ss and
									// shorter ones as HH:mm, so "14:30" is read as HH:mm.
									bool tradeTimestringIsFull = tradeTimestring.Length >= "HH:mm:ss".Length;

									DateTime tradeDate;
									if(DateTime.TryParseExact(summaryOrFundamentalinfo[30].Trim(),
											"MM/dd/yyyy",
											_culture.DateTimeFormat,
											DateTimeStyles.None,
											out tradeDate)) {

										// ParseExact of a time-only string puts it on the current
										// date. After converting from Eastern to UTC, only the
										// time of day is kept and combined with the date from
										// field 30.
										DateTime tradeTimeInEasternTimeZone = this.EasternTimeZone.ToUniversalTime(DateTime.ParseExact(tradeTimestring,
											tradeTimestringIsFull ? "HH:mm:ss" : "HH:mm",
											_culture.DateTimeFormat));

										DateTime timestamp = new DateTime(tradeDate.Year, tradeDate.Month, tradeDate.Day,
											tradeTimeInEasternTimeZone.Hour, tradeTimeInEasternTimeZone.Minute, tradeTimeInEasternTimeZone.Second, tradeTimeInEasternTimeZone.Millisecond);

										this.OnNewTrade(timestamp, tradePrice, tradeSize);
									}
								}
							}
						} else if (infoResult.StartsWith("P")) {
							string[] summaryOrFundamentalinfo = infoResult.Split(new char[] { ',' });

							if (summaryOrFundamentalinfo.Length >= 60) {

								// Field 24 is a delay in minutes. The first positive value marks
								// the stream as delayed and sets MinimumDelay, so "10" gives 10
								// minutes; later values don't change it.
								string delay = summaryOrFundamentalinfo[24].Trim();
								if(delay != string.Empty) {
									int min_delay = 0;
									if(int.TryParse(delay, out min_delay) && min_delay > 0) {
										if(!Delayed) {
											Delayed = true;
											MinimumDelay = new System.TimeSpan(0, min_delay, 0);
										}
									}
								}

								// Last-bar step after a daily-or-coarser historical load. It
								// builds a timestamp from field 17 without its marker and the date
								// in field 30, then reads the bid, high, low, close and volume. It
								// emits loaded_bars, clears the flag and returns if there is no
								// real-time bar request; otherwise streaming goes on.
								if(need_to_get_last_realtime_bar) {
									string tradeTimestring = summaryOrFundamentalinfo[17].Trim();
									// The length is checked before the marker is cut, so
									// "14:30:05t" (9 characters) uses HH:mm:ss and "14:30t" (6
									// characters) uses HH:mm.
									bool tradeTimestringIsFull = tradeTimestring.Length >= "HH:mm:ss".Length;

									DateTime tradeDate;
									if(DateTime.TryParseExact(summaryOrFundamentalinfo[30].Trim(),
											"MM/dd/yyyy",
											_culture.DateTimeFormat,
											DateTimeStyles.None,
											out tradeDate) && tradeTimestring != string.Empty) {
										tradeTimestring = tradeTimestring.Substring(0, tradeTimestring.Length - 1);
										DateTime tradeTime = this.EasternTimeZone.ToUniversalTime(DateTime.ParseExact(tradeTimestring,
											tradeTimestringIsFull ? "HH:mm:ss" : "HH:mm",
											_culture.DateTimeFormat));

										DateTime timestamp = new DateTime(tradeDate.Year, tradeDate.Month, tradeDate.Day,
											tradeTime.Hour, tradeTime.Minute, tradeTime.Second, tradeTime.Millisecond);

										double BidPrice = double.Parse(summaryOrFundamentalinfo[19].Trim(), _culture);
										double HighPrice = double.Parse(summaryOrFundamentalinfo[8].Trim(), _culture);
										double LowPrice = double.Parse(summaryOrFundamentalinfo[9].Trim(), _culture);
										double ClosePrice = double.Parse(summaryOrFundamentalinfo[3].Trim(), _culture);
										long Volume = int.Parse(summaryOrFundamentalinfo[6].Trim(), _culture);

										// Non-positive prices or no loaded bars leave the
										// collection unchanged, but it is still emitted below.
										if(BidPrice > 0 && HighPrice > 0 && LowPrice > 0 && ClosePrice > 0 && loaded_bars != null && loaded_bars.Count > 0) {
											// The bars change only if the last bar started on an
											// earlier UTC date than the update. If that bar's end
											// lies before the timestamp, a new bar is added;
											// otherwise the last bar gets the update's high, low
											// and close, with its volume raised by the update
											// volume.
											if(loaded_bars[loaded_bars.Count - 1].UniversalStartTime.Date < timestamp.Date) {
												// new bar
												bool add_new_bar = false;
												if(loaded_bars.Count == 0) add_new_bar = true;
												else if(loaded_bars[loaded_bars.Count - 1].UniversalEndTime < timestamp) add_new_bar = true;
												if(!add_new_bar) {
													Bar last_bar = loaded_bars[loaded_bars.Count - 1];
													ModifyBar(this.CurrentInstrument, last_bar, timestamp, HighPrice, LowPrice, ClosePrice,
														last_bar.Volume + Volume);
												} else {
													loaded_bars.Add(BarFactory.CreateBar(HistoricalBarRequest, timestamp, BidPrice, HighPrice, LowPrice,
														ClosePrice, Volume));
												}
											}
										}
										OnNewBars(loaded_bars);
										need_to_get_last_realtime_bar = false;
										// With no real-time bar request there is nothing more to
										// stream, so the method returns; the finally block still
										// unwatches and closes the socket.
										if(RealTimeBarRequest == null) return;
									}
									else {
										// If the date or time can't be used, the bars loaded so
										// far are still emitted unchanged and the same early
										// return applies.
										need_to_get_last_realtime_bar = false;
										if(loaded_bars != null) OnNewBars(loaded_bars);
										if(RealTimeBarRequest == null) return;
									}
								}
							}
						} else if(infoResult.StartsWith("T") && infoResult.Length > 2) {
							// server timestamp respond message
							string date_time_string = infoResult.Substring(2, infoResult.Length - 2);
							DateTime now_server;
							// A server-time line is "T," followed by yyyyMMdd HH:mm:ss in Eastern
							// time; it is sent on in UTC.
							if(DateTime.TryParseExact(date_time_string, "yyyyMMdd HH:mm:ss", InvariantCulture, DateTimeStyles.None, out now_server)) {
								OnNewServerTimeStamp(this.EasternTimeZone.ToUniversalTime(now_server), true);
							}
						}
						// This runs after the branches above for the same line, so one Q line can
						// produce both a trade and a set of quotes.
						if(RealTimeQuotesRequest != null) {
							if(infoResult.StartsWith("Q") || infoResult.StartsWith("P")) {

								string[] summaryOrFundamentalinfo = infoResult.Split(new char[] { ',' });

								// Quote messages need at least 66 fields, because indexes up to 30
								// are read and shorter messages are skipped whole.
								if(summaryOrFundamentalinfo.Length >= 66) {

									// Unlike the trade path, the last character of field 17 is
									// dropped whatever the marker is.
									string tradeTimestring = summaryOrFundamentalinfo[17] != string.Empty ? summaryOrFundamentalinfo[17].Substring(0, summaryOrFundamentalinfo[17].Length - 1) : "";
									bool tradeTimestringIsFull = tradeTimestring.Length >= "HH:mm:ss".Length;

									DateTime tradeDate;
									if(DateTime.TryParseExact(summaryOrFundamentalinfo[30].Trim(),
											"MM/dd/yyyy",
											_culture.DateTimeFormat,
											DateTimeStyles.None,
											out tradeDate) && tradeTimestring != string.Empty) {

										DateTime tradeTimeInEasternTimeZone = EasternTimeZone.ToUniversalTime(DateTime.ParseExact(tradeTimestring,
											tradeTimestringIsFull ? "HH:mm:ss" : "HH:mm",
											_culture.DateTimeFormat));

										// Every quote uses this one timestamp: trade from fields 3
										// and 7, total volume from 6, high 8, low 9, bid 10 with
										// size 12, ask 11 with size 13, then two Custom values
										// from fields 18 and 23. Any field that fails to parse
										// throws and ends the stream through the general catch.
										DateTime timestamp = new DateTime(tradeDate.Year, tradeDate.Month, tradeDate.Day,
											tradeTimeInEasternTimeZone.Hour, tradeTimeInEasternTimeZone.Minute, tradeTimeInEasternTimeZone.Second, tradeTimeInEasternTimeZone.Millisecond);


										// last trade
										this.OnNewQuote(QuoteType.Trade, timestamp, double.Parse(summaryOrFundamentalinfo[3].Trim(), _culture), long.Parse(summaryOrFundamentalinfo[7].Trim(), _culture));

										// volume
										this.OnNewQuote(QuoteType.TotalVolume, timestamp, long.Parse(summaryOrFundamentalinfo[6].Trim(), _culture));

										// high
										this.OnNewQuote(QuoteType.High, timestamp, double.Parse(summaryOrFundamentalinfo[8].Trim(), _culture));

										// low
										this.OnNewQuote(QuoteType.Low, timestamp, double.Parse(summaryOrFundamentalinfo[9].Trim(), _culture));

										// bid
										this.OnNewQuote(QuoteType.Bid, timestamp, double.Parse(summaryOrFundamentalinfo[10].Trim(), _culture),
											long.Parse(summaryOrFundamentalinfo[12].Trim(), _culture));

										// ask
										this.OnNewQuote(QuoteType.Ask, timestamp, double.Parse(summaryOrFundamentalinfo[11].Trim(), _culture),
											long.Parse(summaryOrFundamentalinfo[13].Trim(), _culture));

										// open interest
										this.OnNewQuote(QuoteType.Custom, timestamp, double.Parse(summaryOrFundamentalinfo[18].Trim(), _culture));

										// session settlement
										this.OnNewQuote(QuoteType.Custom, timestamp, double.Parse(summaryOrFundamentalinfo[23].Trim(), _culture));
									}
								}
							}
						}
					}
				} while (IsShutdown == false && IQFeedAPI.IQFeed.IsConnected && informationSocket.Connected);

				if(!IsShutdown) {
					// Leaving the loop without a shutdown means the connection was lost; throwing
					// sends that to OnConnectionError through the catch below.
					throw new ConnectionErrorException("Disconnected from DTN.IQ");
				}

			} catch (SocketClosedException socketClosedException) {
				this.OnConnectionError(socketClosedException.Message);
			} catch (ConnectionErrorException connectionErrorException) {
				this.OnConnectionError(connectionErrorException.Message);
			} catch (Exception exception) {
				this.OnError(exception.Message);
			} finally {
				// Unwatching, removal from the shared list and closing happen only while the
				// socket is still connected.
				if (informationSocket != null) {
					// Sending unwatch message
					if (informationSocket.Connected) {
						informationSocket.Write(string.Format("r{0}\r\n", this.CurrentInstrument.SymbolName.ToUpper()));
						lock (Lock) { _opened_sockets.Remove(informationSocket); }
						informationSocket.Close();
					}
					informationSocket = null;
				}
			}
		}

		#endregion // IRealTimeBarDataProvider
		#region DataProviderBase

		/// <summary>
		/// Returned by GlobalProperties and PrivateProperties; serialization writes only empty
		/// elements for them.
		/// </summary>
		IQFeedDataProviderGlobalProperties _global_properties = new IQFeedDataProviderGlobalProperties();
		IQFeedDataProviderPrivateProperties _private_properties = new IQFeedDataProviderPrivateProperties();

		protected override void SerializeGlobalProperties(melretix.Serialization.Serializer serializer) {
			if (serializer.Loading) {
				// Only loading checks the version, so data saved in a newer format throws instead
				// of being read.
				if (serializer.ActualFormatVersion > _current_version) {
					throw new Exception("Can't load Global Properties created by newer version");
				}
			}

			serializer.StartElement("Global Properties");

			serializer.EndElement();
		}

		protected override void SerializePrivateProperties(melretix.Serialization.Serializer serializer) {
			serializer.StartElement("Private Properties");

			serializer.EndElement();
		}

		public override DataProviderGlobalProperties GlobalProperties {
			get {
				return _global_properties;
			}
		}

		public override DataProviderPrivateProperties PrivateProperties {
			get {
				return _private_properties;
			}
		}
		#endregion

		#region IHistoricalBarDataProvider

		/// <summary>
		/// Steps back 5 days for daily bars and 7 for weekly bars, and throws for other types; with
		/// no historical request the time comes back unchanged.
		/// </summary>
		private DateTime GetPreviousBarEndTime(DateTime currentTime) {

			if (this.HistoricalBarRequest != null) {
				switch (this.HistoricalBarRequest.TypeOfBarsToGet) {
					case BarType.Daily:			currentTime = currentTime.AddDays(-5);
												break;
					case BarType.Weekly:			currentTime = currentTime.AddDays(-7);
						break;
					default:
						throw new Exception("Can't calculate previous bar time for this BarType " + this.HistoricalBarRequest.TypeOfBarsToGet.ToString());
				}
			}
			return currentTime;
		}

		/// <summary>
		/// Builds one history command that ends in CRLF. Daily, weekly and monthly bars are
		/// requested by count; finer types are requested by a start and end time in Eastern local
		/// time. The request id is placed last, so reply lines can be matched to this request.
		/// </summary>
		private string GetHistoricalRequestString(DateTime startTime, DateTime endTime, string requestId) {
			string historyType;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// Daily-or-coarser types use a count. For BarsBack ranges the count is BarsBack plus
			// the whole days, rounded up, from endTime to now: 100 bars back with endTime 2.5 days
			// ago gives 103. Otherwise it comes from the days since startTime, plus 2: daily
			// ceil(days), weekly ceil(ceil(days)/7), monthly ceil(ceil(days)/30). For example,
			// 20.3 days weekly gives ceil(21/7)+2 = 5.
			if ((int)this.HistoricalBarRequest.TypeOfBarsToGet >= (int)BarType.Daily) {

				int BarsCount;

				if(this.HistoricalBarRequest.DataRange.DataRangeType == InstrumentDataRangeType.BarsBack) {
					BarsCount = 	this.HistoricalBarRequest.DataRange.BarsBack + (int)Math.Ceiling((DateTime.Now - endTime).TotalDays);
				} else {
					BarsCount = -1;
				}
				switch (this.HistoricalBarRequest.TypeOfBarsToGet) {
					case BarType.Daily:	historyType = "HDX";
										if (BarsCount == -1) {
											TimeSpan totalDays = DateTime.Now - startTime;
											BarsCount = (int)Math.Ceiling(totalDays.TotalDays);
											BarsCount += 2;
										}
										break;
					case BarType.Weekly:	historyType = "HWX"; // Weekly historical
										if (BarsCount == -1) {
											TimeSpan totalDays = DateTime.Now - startTime;
											BarsCount = (int)Math.Ceiling(Math.Ceiling(totalDays.TotalDays) / 7);
											BarsCount += 2;
										}
										break;
					case BarType.Monthly: historyType = "HMX"; // Monthly historical
										if (BarsCount == -1) {
											BarsCount = (int)Math.Ceiling(Math.Ceiling((DateTime.Now - startTime).TotalDays) / 30);
											BarsCount += 2;
										}
										break;
					default:			throw new Exception(string.Format("BarType {0} not supported", this.HistoricalBarRequest.TypeOfBarsToGet.ToString()));
				}

				// Gives, for example, "HDX,ABC,42,,<id>": the empty field between the count and
				// the id is part of the format.
				sb.Append(historyType);
				sb.Append(',');
				sb.Append(this.HistoricalBarRequest.Instrument.SymbolName.ToUpper());
				sb.Append(',');
				sb.Append(BarsCount);
				sb.Append(',');
				sb.Append(',');
				sb.Append(requestId); // RequestID

			} else {

				DateTime localStartTime, localEndTime;

				localEndTime = endTime;
				localStartTime = startTime;

				// Passing end of interval in the local time
				localEndTime = EasternTimeZone.ToLocalTime(this.CurrentInstrument.TimeZone.ToUniversalTime(localEndTime));
				localStartTime = EasternTimeZone.ToLocalTime(CurrentInstrument.TimeZone.ToUniversalTime(localStartTime));

				// Tick, volume and range bars all ask for raw ticks; the bars are built from them
				// later by the loader and counter.
				switch (this.HistoricalBarRequest.TypeOfBarsToGet) {
					case BarType.Tick:	historyType = "HTT";
										break;
					case BarType.Volume:historyType = "HTT";
										break;
					case BarType.Range:	historyType = "HTT";
										break;
					case BarType.Intraday: historyType = "HIT";
										break;
					default:			throw new Exception(string.Format("BarType {0} not supported", this.HistoricalBarRequest.TypeOfBarsToGet.ToString()));
				}
				sb.Append(historyType);
				sb.Append(',');
				sb.Append(this.HistoricalBarRequest.Instrument.SymbolName.ToUpper());
				sb.Append(',');
				if(this.HistoricalBarRequest.TypeOfBarsToGet == BarType.Intraday) {
						// Only the intraday (interval) request carries an interval field, fixed at 60,
						// placed before the start time.
						sb.Append("60,"); // Interval
				}
				// Times are written as yyyyMMdd HHmmss, followed by empty fields for the optional
				// parameters and then the request id.
				sb.Append(localStartTime.ToString("yyyyMMdd HHmmss"));
				sb.Append(',');
				sb.Append(localEndTime.ToString("yyyyMMdd HHmmss"));
				sb.Append(',');
				sb.Append(','); // Max datapoints to return
				sb.Append(','); // Beginning filter time
				sb.Append(','); // Ending filter time
				sb.Append(','); // Data direction (newest first or oldest first)
				sb.Append(requestId); // RequestID - will be send back in the respond

			}
			sb.Append("\r\n");

			return sb.ToString();

		}
		#endregion // IHistoricalBarDataProvider

		/// <summary>
		/// Bar types ordered before Second step back one hour; all others move to one millisecond
		/// before the start of endTime's day, so 15:20 becomes 23:59:59.999 of the day before.
		/// </summary>
		protected DateTime get_next_historical_request_end_time(DateTime currentEndTime) {
			if((int)this.HistoricalBarRequest.TypeOfBarsToGet < (int)BarType.Second) {
				return currentEndTime.AddHours(-1);
			}
			return currentEndTime.Date.AddMilliseconds(-1);
		}

		#region IHistoricalBarDataProvider

		protected override void SetupEvents_Historical(bool bind) { }

		protected override void ShutdownHistoricalData() {
			base.ShutdownHistoricalData();
		}

		/// <summary>
		/// Loads history backwards from the range end. Each pass either takes finer-than-daily bars
		/// from the cache or sends one request, reads the tagged reply and parses it in batches,
		/// and merges everything into loaded_bars. Passes stop when LoadedBarsCounter is satisfied,
		/// on shutdown, or after a 15-day gap with no bars. The bars are then emitted, or for
		/// real-time daily-or-coarser requests handed to the streaming loop.
		/// </summary>
		protected override void ProcessHistoricalRequest() {
			Delayed = false;

			// Only trade-volume bars are accepted, of types up to Monthly in enum order and not
			// Second; anything else is reported as unsupported before any socket opens.
			if (HistoricalBarRequest.BarVolumeType != BarVolumeType.TradeVolume ||
				(int)HistoricalBarRequest.TypeOfBarsToGet > (int)BarType.Monthly ||
				HistoricalBarRequest.TypeOfBarsToGet == BarType.Second) {
				this.OnUnsupportedBarType();
				return;
			}

			// Only daily-or-coarser real-time ranges continue into streaming; finer real-time
			// ranges end with OnNewBars like any other request.
			bool is_realtime_request = this.HistoricalBarRequest != null && this.HistoricalBarRequest.DataRange.RealTime &&
					(int)this.HistoricalBarRequest.TypeOfBarsToGet >= (int)BarType.Daily;
			this.loaded_bars = null;

			// Decides when enough bars are loaded for the request's data range; every parsed or
			// cached portion is added to it.
			LoadedBarsCounter loadedBarsCounter = LoadedBarsCounter.Create(HistoricalBarRequest);

			loaded_bars = BarFactory.CreateBarCollection(HistoricalBarRequest);
			
			int maxRequestTimeLoopCount;

			// The batch size depends on the bar type ordering: 10000 lines below Intraday, 1000
			// below Daily, and 100 for Daily and coarser.
			if((int)this.HistoricalBarRequest.TypeOfBarsToGet < (int)BarType.Intraday) {
				maxRequestTimeLoopCount = 10000;
			} else if((int)this.HistoricalBarRequest.TypeOfBarsToGet < (int)BarType.Daily) {
				maxRequestTimeLoopCount = 1000;
			} else {
				maxRequestTimeLoopCount = 100;
			}

			DateTime endTime = this.HistoricalBarRequest.DataRange.EndTime;

			IQFeedSocket currentSocket = null;

			try {

				const int LookupPortDefaultValue = 9100;

				object lookupPort = Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\DTN\IQFeed\Startup", "LookupPort", LookupPortDefaultValue.ToString());
				currentSocket = new IQFeedSocket("localhost", int.Parse(lookupPort as string));
				this.connect_to_iqfeed(currentSocket);

				lock (Lock) { _opened_sockets.Add(currentSocket); }

				CSVBarsLoader csvBarsLoader = new CSVBarsLoader();

				// Tick-type replies give date, time, price as close and volume, followed by
				// ignored fields. Intraday replies give date, time, high, low, open and close,
				// skip one field, then volume. Daily-or-coarser replies also give volume and open
				// interest.
				if(HistoricalBarRequest.TypeOfBarsToGet == BarType.Tick || HistoricalBarRequest.TypeOfBarsToGet == BarType.Volume ||
						HistoricalBarRequest.TypeOfBarsToGet == BarType.Range) {
					csvBarsLoader.FieldBindings = new FieldBinding[] {
							new FieldBinding(BarDataType.StartDate, "yyyy-MM-dd"),
							new FieldBinding(BarDataType.StartTime, "HH:mm:ss"),
							new FieldBinding(BarDataType.Close),
							new FieldBinding(BarDataType.Volume),
							new FieldBinding(BarDataType.Skipped),
							new FieldBinding(BarDataType.Skipped),
							new FieldBinding(BarDataType.Skipped),
							new FieldBinding(BarDataType.Skipped),
							new FieldBinding(BarDataType.Skipped),
							new FieldBinding(BarDataType.Skipped),
							new FieldBinding(BarDataType.Skipped),
					};
				} else if(HistoricalBarRequest.TypeOfBarsToGet == BarType.Intraday) {
					csvBarsLoader.FieldBindings = new FieldBinding[] {
							new FieldBinding(BarDataType.Date, "yyyy-MM-dd"),
							new FieldBinding(BarDataType.Time, "HH:mm:ss"),
							new FieldBinding(BarDataType.High),
							new FieldBinding(BarDataType.Low),
							new FieldBinding(BarDataType.Open),
							new FieldBinding(BarDataType.Close),
							new FieldBinding(BarDataType.Skipped),
							new FieldBinding(BarDataType.Volume),
					};
				} else {
					csvBarsLoader.FieldBindings = new FieldBinding[] {
							new FieldBinding(BarDataType.Date, "yyyy-MM-dd"),
							new FieldBinding(BarDataType.Time, "HH:mm:ss"),
							new FieldBinding(BarDataType.High),
							new FieldBinding(BarDataType.Low),
							new FieldBinding(BarDataType.Open),
							new FieldBinding(BarDataType.Close),
							new FieldBinding(BarDataType.Volume),
							new FieldBinding(BarDataType.OpenInterest),
					};
				}

				// Prepare to load history

				int allBarCount = 0;
				// Bars in the requested range only. allBarCount counts loaded bars that start
				// after the range end, and they are left out of this number and of the progress
				// message.
				int proc_loaded_bars = 0;
				// Start time of the earliest bar seen so far; the 15-day gap check below measures
				// from it.
				DateTime lastKnownEdgeTime = endTime;
				TimeSpan historicalPeriodToThrowException = new TimeSpan(15, 00, 00, 00);

				bool allBarsLoaded = false;

				int loopCount = 0;
				// Each pass covers one window below the current endTime and moves endTime further
				// back, either by sending a request or by using cached bars.
				while (!allBarsLoaded) {

					BarCollection projected_loaded_bars = null;

					// have loaded_bars right now, first of all projecting them
					// there may be some from previous period
					if ((int)this.HistoricalBarRequest.TypeOfBarsToGet < (int)BarType.Daily) {
						// projecting collection to get utilize only these we want
						if (this.loaded_bars.Count > 0 || !this.HistoricalBarRequest.DataRange.RealTime) {
							proc_loaded_bars = this.loaded_bars.Count - allBarCount;
							projected_loaded_bars = this.TryLoadFromCache(endTime, proc_loaded_bars, this.ShutdownEvent);

							if (projected_loaded_bars != null && projected_loaded_bars.Count > 0) {
								lastKnownEdgeTime = projected_loaded_bars[0].StartTime;
							}

						}
					}

					if (projected_loaded_bars == null || projected_loaded_bars.Count == 0) {

						// If the earliest bar seen lies more than 15 days after endTime, for
						// example after many empty windows, this becomes the last pass, although
						// one more request is still sent below.
						if (lastKnownEdgeTime - endTime > historicalPeriodToThrowException) {
							// no reason to continue loading 
							allBarsLoaded = true;
						}

						// The current tick count as text becomes the request id. Reply lines start
						// with "id,", and lines from any other request are ignored.
						string requestId = System.DateTime.Now.Ticks.ToString();

						int requestIdLength = requestId.Length;

						DateTime startTime = this.GetNextHistoricalRequestStartTime(endTime, loopCount);

						string historicalRequestString = this.GetHistoricalRequestString(startTime, endTime, requestId);

						currentSocket.Write(historicalRequestString);

						this.OnTrace("Hist. Request.= " + historicalRequestString);
						// Passed endTime is Eastern Standard Time, endTime of the current barsDescription is UTC time
						// Need to convert after EST is passed
						endTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour, startTime.Minute, 0).AddSeconds(-1);

						StringBuilder loadedBarStrings = new StringBuilder();

						int loadedBars = 0;
						bool endMsgReached = false;

						do { // history loop

							string newBar = currentSocket.Read();

							// The "id," prefix is removed, leaving the status or CSV bar text.
							if (newBar.StartsWith(requestId)) {
								newBar = newBar.Substring(requestIdLength + 1, newBar.Length - requestIdLength - 1);

								// "Invalid symbol" counts one failed attempt and keeps reading.
								// "No data" counts one and ends this request. Any bar line resets
								// the count, which is passed to the next start-time calculation.
								if (newBar.StartsWith("E,Invalid symbol")) {
									loopCount++;
								} else if (newBar.StartsWith("!ENDMSG!")) {
									endMsgReached = true;
								} else if (newBar.StartsWith("E,!NO_DATA!")) {
									loopCount++;
									endMsgReached = true;
								} else {
									// Other error lines lose their "E," prefix and a trailing
									// comma. A history-socket connection message becomes a
									// connection error; anything else is reported and the method
									// returns, after the finally block, without emitting any bars.
									if (newBar.StartsWith("E,")) {
										if (newBar.Length >= 3) {
											newBar = newBar.Substring(2, newBar.Length - 2);
											if (newBar[newBar.Length - 1] == ',') {
												newBar = newBar.Substring(0, newBar.Length - 1);
											}
										}
										if (newBar.Contains("Could not connect to History socket.")) {
											throw new ConnectionErrorException("Could not connect to History socket.");
										}
										this.OnError(newBar);
										return;
									} else {
										// Restart counter for successive requests
										loopCount = 0;
										// Store bars string
										loadedBarStrings.Append(newBar);
										loadedBarStrings.Append("\n");
										loadedBars++;
									}
								}

								// Make bars out of the received strings if reached some barsDescription count limit or received an end of data message
								if (loadedBars % maxRequestTimeLoopCount == 0 || endMsgReached) {
									BarCollection loadedBarsPortion;
									try {

										// Times are read in the Eastern zone. The buffer is
										// replaced only after a successful parse.
										loadedBarsPortion = csvBarsLoader.GetBars(new StringReader(loadedBarStrings.ToString()), this.HistoricalBarRequest.Instrument,
												this.HistoricalBarRequest.TypeOfBarsToGet, this.HistoricalBarRequest.BarIntervalMultiplier, 1, 1, 1, this.EasternTimeZone);

										// Reset loadedBarStrings
										loadedBarStrings = new StringBuilder();
									} catch (Exception) {
										// A batch that can't be parsed ends the whole load with an
										// error and no bars emitted.
										this.OnError("Wrong bars returned from DTN.IQ");
										return;
									}

									if (loadedBarsPortion != null && loadedBarsPortion.Count > 0) {
										// subtract out of time range bar counter
										for (int i = loadedBarsPortion.Count - 1; i >= 0; i--) {
											if (loadedBarsPortion[i].StartTime >= this.HistoricalBarRequest.DataRange.EndDate.AddDays(1)) {
												allBarCount++;
											} else {
												break;
											}
										}

										// adding bars to the loaded bars counter
										loadedBarsCounter.AddBars(loadedBarsPortion);

										// merging loaded bars collections
										this.loaded_bars = BarCollection.Merge(this.loaded_bars, loadedBarsPortion);

										if (this.loaded_bars.Count > 0) {
											// The earliest merged bar is the new edge, which the
											// 15-day gap check uses on the next pass.
											lastKnownEdgeTime = this.loaded_bars[0].StartTime;
										}

										proc_loaded_bars = this.loaded_bars.Count - allBarCount;
										if (proc_loaded_bars < 0) {
											proc_loaded_bars = 0;
										}
										// Determine if need to exit history loop to request for new portion
										if (loadedBarsCounter.IsAllBarsLoaded) {
											allBarsLoaded = true;
										}

										// Progress counts are divided by the real interval
										// multiplier when it isn't 1, otherwise by the requested
										// one: 250 bars with a step of 5 are reported as 50.
										int step = this.HistoricalBarRequest.RealBarIntervalMultiplier != 1 ?
												this.HistoricalBarRequest.RealBarIntervalMultiplier : this.HistoricalBarRequest.BarIntervalMultiplier;

										if ((int)this.HistoricalBarRequest.TypeOfBarsToGet >= (int)BarType.Daily) {
											this.OnMessage(string.Format("Loaded {0} bar(s) in the specified time range, totally loaded {1} bar(s)",
													proc_loaded_bars / step, this.loaded_bars.Count / step));
										} else {
											this.OnMessage(loadedBarsCounter.ToString());
										}
									}
									// The end of this request's data ends the read loop; the outer
									// loop then decides whether to send another request.
									if (endMsgReached) break;
								} // if Make bars out of the received strings if any bars are left in the buffer
								if (IsShutdown) break;

							} // if the response belongs to the request
							// Reading also stops once the counter is satisfied or the global feed
							// connection is lost.
							if (IsShutdown || endMsgReached || allBarsLoaded || !IQFeedAPI.IQFeed.IsConnected) break;

						} while (currentSocket.Connected); // history loop
					} else {
						// Cached portions are counted from their oldest end, stopping at the first
						// bar inside the range.
						if (projected_loaded_bars != null && projected_loaded_bars.Count > 0) {
							for (int i = 0; i < projected_loaded_bars.Count; i++) {
								if (projected_loaded_bars[i].StartTime >= this.HistoricalBarRequest.DataRange.EndDate.AddDays(1)) {
									allBarCount++;
								} else {
									break;
								}
							}

						}

						// adding bars to the loaded bars counter
						loadedBarsCounter.AddBars(projected_loaded_bars);

						// merging loaded bars collection. If we have just loaded portion, prepending

						this.loaded_bars = BarCollection.Merge(projected_loaded_bars, this.loaded_bars);

						// Move end time to the start of the earliest bar
						// Because we got bars from cache a few lines before, there was no need to request
						// external resource to get bars. Therefore the last time stamp didn't change
						// So we have to move end time by hand to the last edge time (loaded bars edge)
						if (projected_loaded_bars.Count > 0 && projected_loaded_bars[0].StartTime < endTime) {

							// The next request ends one second before the minute of the earliest
							// cached bar, and the failed-attempt count is reset.
							DateTime edgeTime = projected_loaded_bars[0].StartTime;
							endTime = new DateTime(edgeTime.Year, edgeTime.Month, edgeTime.Day,
								edgeTime.Hour, edgeTime.Minute, 0).AddSeconds(-1);
							loopCount = 0;
							lastKnownEdgeTime = projected_loaded_bars[0].StartTime;
						} else {
							// If the cache gave nothing earlier than endTime, the window still
							// moves back (one hour or one day) so the loop keeps going.
							endTime = this.get_next_historical_request_end_time(endTime);
						}
					}

					if (IsShutdown) break;

					// Determine if need to exit history loop to request for new portion
					if (loadedBarsCounter.IsAllBarsLoaded) {
						allBarsLoaded = true;
					}
				} // while loop
			} catch (SocketClosedException socketClosedException) {
				// A closed socket or a connection failure reports through OnConnectionError and
				// returns without emitting the bars loaded so far.
				this.OnConnectionError(socketClosedException.Message);
				return;
			} catch (ConnectionErrorException connectionErrorException) {
				this.OnConnectionError(connectionErrorException.Message);
				return;
			} catch (Exception exception) {
				// Other exceptions are only reported, so the code after the finally block still
				// emits or streams the bars gathered before the failure.
				this.OnError(exception.Message);
			} finally {

				if (currentSocket != null) {
					// Taken off the shared list and closed only while still connected.
					if (currentSocket.Connected) {
						lock (Lock) { _opened_sockets.Remove(currentSocket); }

						currentSocket.Close();
					}
					currentSocket = null;
				}
			}
			// Without real-time streaming, the merged bars are emitted once. Otherwise, after a
			// pause, the streaming loop starts with the last-bar step on; that step emits
			// loaded_bars after updating its last bar.
			if (!is_realtime_request) {
				this.OnNewBars(this.loaded_bars);
				return;
			} else {
				// adding real time bar collection
				this.Sleep(2000);
				this.process_realtime_request(true);
			}
		}
		#endregion // IHistoricalBarDataProvider

		#region Connection

		public override void Disconnect() {
			// Only raises OnDisconnection; sockets stay open until Shutdown closes them.
			OnDisconnection();
		}

		public override bool Shutdown() {
			// Closes every request socket first, so request loops that test Connected or read from
			// those sockets stop, then runs the base shutdown.
			CloseAllOpenedSockets();
			return base.Shutdown();
		}

		private void CloseAllOpenedSockets() {
			// Takes the same Lock that request methods use to add and remove sockets, so the list
			// can't change while it is being walked and cleared.
			lock (Lock) {
				for (int i = 0; i < _opened_sockets.Count; i++) {
					if (_opened_sockets[i].Connected) {
						_opened_sockets[i].Close();
					}
				}
				_opened_sockets.Clear();
			}
		}

		/// <summary>
		/// Makes one attempt: success raises OnConnection, and any failure is thrown again as
		/// ConnectionErrorException, so the loop never repeats.
		/// </summary>
		private void connect_to_iqfeed(IQFeedSocket iqFeedSocket) {
			bool connected = false;
			do {
				try {
					iqFeedSocket.Connect();
					connected = true;
					OnConnection();
				} catch (SocketClosedException socketClosedException) {
					throw new ConnectionErrorException(socketClosedException.Message);
				} catch (Exception exception) {
					throw new ConnectionErrorException(exception.Message);
				}
			} while (!connected);
		}

		/// <summary>
		/// Does nothing if the global feed connection is already up. A refused connection and any
		/// exception both become ConnectionErrorException.
		/// </summary>
		private void ConnectToIQFeed() {
			if (IQFeedAPI.IQFeed.IsConnected) {
				return;
			}
			try {
				if (!IQFeedAPI.IQFeed.Connect(this)) {
					throw new ConnectionErrorException("DTN.IQ IQFeed Connection Rejected");
				}
			} catch (Exception exception) {
				throw new ConnectionErrorException(exception.Message);
			}
		}

		/// <summary>
		/// Handler for the global disconnection event; bound and unbound in SetupEvents_Common.
		/// </summary>
		private void IQFeed_DisconnectedFromServer(object sender, EventArgs e) {
			OnConnectionError();
		}

		/// <summary>
		/// After connecting, waits in 200 ms steps until the feed reports online. It returns false
		/// as soon as the shutdown event is signalled or shutdown is flagged.
		/// </summary>
		protected override bool Connect() {
			ConnectToIQFeed();
			while (!IQFeedAPI.IQFeed.IsOnline && !IsShutdown) {
				if (ShutdownEvent.WaitOne(200, false)) {
					return false;
				}
			}
			if (IsShutdown) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Enables the cache that ProcessHistoricalRequest reads through TryLoadFromCache for
		/// finer-than-daily bars.
		/// </summary>
		protected override bool IsCacheSuppported {
			get {
				return true;
			}
		}

		public override string WebLookupLink {
			get {
				return "http://www.iqfeed.net/symbolguide/index.cfm?symbolguide=lookup&displayaction=support&section=guide&web=iqfeed";
			}
		}

		public override string WebSymbolGuideLink {
			get {
				return "http://www.iqfeed.net/symbolguide/index.cfm?symbolguide=guide&displayaction=support&section=guide&web=iqfeed";
			}
		}

		/// <summary>
		/// Unbinding with a new delegate for the same method and target removes the handler added
		/// earlier, because delegates with equal targets and methods compare equal.
		/// </summary>
		protected override void SetupEvents_Common(bool bind) {
			if (bind) {
				IQFeedAPI.IQFeed.DisconnectedFromServer += new EventHandler(IQFeed_DisconnectedFromServer);
				return;
			}
			IQFeedAPI.IQFeed.DisconnectedFromServer -= new EventHandler(IQFeed_DisconnectedFromServer);
		}

		#endregion // Connection

		#region Nested types

		/// <summary>
		/// One pending lookup symbol, holding the split fields of its latest summary (P) and
		/// fundamental (F) messages as they arrive.
		/// </summary>
		private class LookupResult {
			public string Symbol;
			public string[] Summary;
			public string[] Fundamental;
			public bool IsFutureOrOption;
			/// <summary>
			/// True by default; only chain replies set false, for symbols listed before the colon.
			/// </summary>
			public bool IsPut = true;

			public LookupResult(string symbol, InstrumentType instrumentType) {
				Symbol = symbol;
				// Futures and option types need a summary as well, because the decoder reads the
				// strike and expiry from it.
				IsFutureOrOption = InstrumentTypeHelper.IsFutures(instrumentType) || InstrumentTypeHelper.IsOption(instrumentType);
			}

			public LookupResult(string symbol, InstrumentType instrumentType, bool isPut) : this(symbol, instrumentType) {
				IsPut = isPut;
			}

			public bool IsComplete {
				get {
					// Complete once fundamentals have arrived and, for futures or options, a
					// summary as well.
					return Symbol != null && Fundamental != null && (!IsFutureOrOption || Summary != null);
				}
			}
		}

		/// <summary>
		/// Marks connection failures so the catch blocks send them to OnConnectionError instead of
		/// OnError.
		/// </summary>
		private class ConnectionErrorException : Exception {
			public ConnectionErrorException(string message) : base(message) {
			}
		}

		#endregion // Nested types
	}
}
