/*
 * Turns the IB client library's callback interface into ordinary .NET events. The constructor
 * creates an EClientSocket and hands it this object as its EWrapper, so every callback the library
 * makes lands on one of the lowercase methods below. Each of those methods passes its arguments
 * unchanged to the matching PascalCase event. Callers send requests through the public
 * EClientSocket field and get replies by subscribing to the events, so they should subscribe
 * before sending a request, because a callback that arrives while its event has no handlers is
 * dropped. Three error shapes are merged into one Error event, and a closed connection raises
 * Disconnection.
 */
using System;
using System.Net.Sockets;

using com.ib.client;

namespace DataProviders
{
    /// <summary>
    /// Every EWrapper callback follows the same pattern: if the matching event has at least one
    /// handler, it is invoked with the same arguments, and otherwise nothing happens. Handlers run
    /// synchronously on whichever thread the library uses to call the wrapper, so an exception
    /// thrown by a handler propagates back into the library's calling code.
    /// </summary>
    class IBSocket : com.ib.client.EWrapper
    {
        /// <summary>
        /// Carries one error report to Error subscribers. Id and ErrorCode are nullable so a
        /// subscriber can tell apart a request-level error, which has both, from a plain message or
        /// an exception, which has neither.
        /// </summary>
        public class ErrorEventArgs : EventArgs
        {
            /// <summary>
            /// Used for text-only and exception errors, so Id and ErrorCode keep their null
            /// initializers.
            /// </summary>
            public ErrorEventArgs(String errorMessage)
            {
                ErrorMessage = errorMessage;
            }

            /// <summary>
            /// Used for errors reported with an id and a numeric code. All three fields are set, so
            /// Id and ErrorCode are never null on args built here.
            /// </summary>
            public ErrorEventArgs(int id, int errorCode, string errorMessage)
            {
                Id = id;
                ErrorMessage = errorMessage;
                ErrorCode = errorCode;
            }

            public string ErrorMessage;
            public int? Id = null;
            public int? ErrorCode = null;
        }
        
        /// <summary>
        /// This is the outgoing half of the connection. It is built with this instance as its
        /// wrapper, so replies to requests sent through it come back as events on the same object.
        /// The field is public and writable, and a socket built with a different wrapper would
        /// route its replies there instead.
        /// </summary>
        public EClientSocket EClientSocket;

        public IBSocket()
        {
            // Passing this wires the library's callbacks to this instance's methods before any
            // request can be sent.
            EClientSocket = new EClientSocket(this);
        }

        //
        // events
        //
        public delegate void ContractDetailsDelegate(int reqId, ContractDetails contractDetails);
        /// <summary>
        /// Shares ContractDetailsDelegate with the ContractDetails event, so one handler method can
        /// subscribe to both. Which event fires tells bond replies apart from ordinary contract
        /// replies.
        /// </summary>
        public event ContractDetailsDelegate BondContractDetails;
        public void bondContractDetails(int reqId, ContractDetails contractDetails)
        {
            // The null check is needed because invoking an event that has no subscribers throws
            // NullReferenceException. The same guard appears in every forwarding method below.
            if (BondContractDetails != null)
            {
                BondContractDetails(reqId, contractDetails);
            }
        }

        
        /// <summary>
        /// Subscribers that collect several replies for one reqId can use ContractDetailsEnd, which
        /// carries a reqId of its own, to know when to stop collecting.
        /// </summary>
        public event ContractDetailsDelegate ContractDetails;

        public void contractDetails(int reqId, ContractDetails contractDetails)
        {
            if (ContractDetails != null)
            {
                ContractDetails(reqId, contractDetails);
            }
        }

        public delegate void ExecDetailsDelegate(int orderId, Contract contract, Execution execution);
        /// <summary>
        /// The first argument is named orderId here, but execDetailsEnd reports a reqId. Both
        /// values are passed through untouched.
        /// </summary>
        public event ExecDetailsDelegate ExecDetails;

        public void execDetails(int orderId, Contract contract, Execution execution)
        {
            if (ExecDetails != null)
            {
                ExecDetails(orderId, contract, execution);
            }
        }

        public delegate void ExecDetailsEndDelegate(int reqId);
        public event ExecDetailsEndDelegate ExecDetailsEnd;

        public void execDetailsEnd(int reqId)
        {
            if (ExecDetailsEnd != null)
            {
                ExecDetailsEnd(reqId);
            }
        }

        /// <summary>
        /// date is forwarded as the raw string and volume as an int. This class does no parsing or
        /// conversion, so any conversion is up to subscribers.
        /// </summary>
        public delegate void HistoricalDataDelegate(int reqId, string date, double open, double high, double low,
            double close, int volume, int count, double WAP, bool hasGaps);
        public event HistoricalDataDelegate HistoricalData;

        public void historicalData(int reqId, string date, double open, double high, double low,
            double close, int volume, int count, double WAP, bool hasGaps)
        {
            if (HistoricalData != null)
            {
                HistoricalData(reqId, date, open, high, low, close, volume, count, WAP, hasGaps);
            }
        }

        /// <summary>
        /// accountsList arrives as one string and is passed on as received. Splitting it into
        /// separate accounts is left to subscribers.
        /// </summary>
        public delegate void ManagedAccountsDelegate(String accountsList);
        public event ManagedAccountsDelegate ManagedAccounts;

        public void managedAccounts(string accountsList)
        {
            if (ManagedAccounts != null)
            {
                ManagedAccounts(accountsList);
            }
        }

        public delegate void AccountDownloadEndDelegate(String accountName);
        public event AccountDownloadEndDelegate AccountDownloadEnd;

        public void accountDownloadEnd(String accountName)
        {
            if (AccountDownloadEnd != null)
            {
                AccountDownloadEnd(accountName);
            }
        }
        
        /// <summary>
        /// Nothing here stores the id, so a subscriber has to keep it if it is needed for later
        /// requests.
        /// </summary>
        public delegate void NextValidIdDelegate(int orderId);
        public event NextValidIdDelegate NextValidId;

        public void nextValidId(int orderId)
        {
            if (NextValidId != null)
            {
                NextValidId(orderId);
            }
        }

        /// <summary>
        /// faDataType and the XML text are forwarded without being inspected or parsed.
        /// </summary>
        public delegate void ReceiveFADelegate(int faDataType, String xml);
        public event ReceiveFADelegate ReceiveFA;
        public void receiveFA(int faDataType, String xml)
        {
            if (ReceiveFA != null)
            {
                ReceiveFA(faDataType, xml);
            }
        }

        /// <summary>
        /// distance, benchmark, projection and legsStr stay strings. The end of a scan is signalled
        /// separately through ScannerDataEnd.
        /// </summary>
        public delegate void ScannerDataDelegate(int reqId, int rank, ContractDetails contractDetails,
            String distance, String benchmark, String projection, String legsStr);
        public event ScannerDataDelegate ScannerData;
        public void scannerData(int reqId, int rank, ContractDetails contractDetails,
            String distance, String benchmark, String projection, String legsStr)
	    {
            if (ScannerData != null)
            {
                ScannerData(reqId, rank, contractDetails, distance, benchmark, projection, legsStr);
            }
        }
        
        public delegate void ScannerParametersDelegate(String xml);
        public event ScannerParametersDelegate ScannerParameters;
        public void scannerParameters(String xml)
        {
            if (ScannerParameters != null)
            {
                ScannerParameters(xml);
            }
        }
        
        /// <summary>
        /// The nine values are forwarded in declared order. Several of them share the type double,
        /// so if the signature changes, the call in tickEFP must be reordered by hand: the compiler
        /// would not catch two swapped doubles.
        /// </summary>
        public delegate void TickEFPDelegate(int tickerId, int tickType, double basisPoints, String formattedBasisPoints,
             double totalDividends, int holdDays, String futureExpiry, double dividendImpact, double dividendsToExpiry);
        public event TickEFPDelegate TickEFP;
        public void tickEFP(int tickerId, int tickType, double basisPoints, String formattedBasisPoints,
             double totalDividends, int holdDays, String futureExpiry, double dividendImpact, double dividendsToExpiry)
        {
            if (TickEFP != null)
            {
                TickEFP(tickerId, tickType, basisPoints, formattedBasisPoints, totalDividends,
                    holdDays, futureExpiry, dividendImpact, dividendsToExpiry);
            }
        }
        
        public delegate void TickGenericDelegate(int tickerId, int tickType, double value);
        public event TickGenericDelegate TickGeneric;
        public void tickGeneric(int tickerId, int tickType, double value)
        {
            if (TickGeneric != null)
            {
                TickGeneric(tickerId, tickType, value);
            }
        }

        /// <summary>
        /// field says which computation the values belong to. The four doubles keep their declared
        /// order: impliedVol, delta, modelPrice, pvDividend.
        /// </summary>
        public delegate void TickOptionComputationDelegate(int tickerId, int field, double impliedVol,
            double delta, double modelPrice, double pvDividend);
        public event TickOptionComputationDelegate TickOptionComputation;
        public void tickOptionComputation(int tickerId, int field, double impliedVol, double delta, double modelPrice, double pvDividend)
        {
            if (TickOptionComputation != null)
            {
                TickOptionComputation(tickerId, field, impliedVol, delta, modelPrice, pvDividend);
            }
        }
        
        /// <summary>
        /// Price ticks and the size ticks below come through separate events keyed by tickerId and
        /// field, so a subscriber that needs both must match them up itself.
        /// </summary>
        public delegate void TickPriceDelegate(int tickerId, int field, double price, int canAutoExecute);
        public event TickPriceDelegate TickPrice;
        public void tickPrice(int tickerId, int field, double price, int canAutoExecute)
        {
            if (TickPrice != null)
            {
                TickPrice(tickerId, field, price, canAutoExecute);
            }
        }
        
        public delegate void TickSizeDelegate(int tickerId, int field, int size);
        public event TickSizeDelegate TickSize;
        public void tickSize(int tickerId, int field, int size)
        {
            if (TickSize != null)
            {
                TickSize(tickerId, field, size);
            }
        }
        
        /// <summary>
        /// String ticks use tickType as their discriminator, the same role field plays in TickPrice
        /// and TickSize.
        /// </summary>
        public delegate void TickStringDelegate(int tickerId, int tickType, String value);
        public event TickStringDelegate TickString;
        public void tickString(int tickerId, int tickType, String value)
        {
            if (TickString != null)
            {
                TickString(tickerId, tickType, value);
            }
        }

        /// <summary>
        /// timeStamp is forwarded as text, with no conversion to a DateTime.
        /// </summary>
        public delegate void UpdateAccountTimeDelegate(String timeStamp);
        public event UpdateAccountTimeDelegate UpdateAccountTime;
        public void updateAccountTime(String timeStamp)
        {
            if (UpdateAccountTime != null)
            {
                UpdateAccountTime(timeStamp);
            }
        }

        /// <summary>
        /// key, value and currency are all strings, so numeric account values reach subscribers
        /// unparsed.
        /// </summary>
        public delegate void UpdateAccountValueDelegate(String key, String value, String currency, String accountName);
        public event UpdateAccountValueDelegate UpdateAccountValue;
        public void updateAccountValue(String key, String value, String currency, String accountName)
        {
            if (UpdateAccountValue != null)
            {
                UpdateAccountValue(key, value, currency, accountName);
            }
        }
        
        /// <summary>
        /// The two depth events differ only by the marketMaker string. position, operation and side
        /// are forwarded as the raw integers the library supplies.
        /// </summary>
        public delegate void UpdateMktDepthDelegate(int tickerId, int position, int operation,
            int side, double price, int size);
        public event UpdateMktDepthDelegate UpdateMktDepth;
        public void updateMktDepth(int tickerId, int position, int operation, int side, double price, int size)
        {
            if (UpdateMktDepth != null)
            {
                UpdateMktDepth(tickerId, position, operation, side, price, size);
            }
        }
        
        public delegate void UpdateMktDepthL2Delegate(int tickerId, int position,
            String marketMaker, int operation, int side, double price, int size);
        public event UpdateMktDepthL2Delegate UpdateMktDepthL2;
        public void updateMktDepthL2(int tickerId, int position, String marketMaker,
            int operation, int side, double price, int size)
        {
            if (UpdateMktDepthL2 != null)
            {
                UpdateMktDepthL2(tickerId, position, marketMaker, operation, side, price, size);
            }
        }
        
        public delegate void UpdateNewsBulletinDelegate(int msgId, int msgType, String message, String origExchange);
        public event UpdateNewsBulletinDelegate UpdateNewsBulletin;
        public void updateNewsBulletin(int msgId, int msgType, String message, String origExchange)
        {
            if (UpdateNewsBulletin != null)
            {
                UpdateNewsBulletin(msgId, msgType, message, origExchange);
            }
        }
        
        /// <summary>
        /// OrderStatus, OpenOrder and OpenOrderEnd are declared together here, while their raising
        /// methods come after openOrderEnd. Declaration order has no effect on behaviour.
        /// </summary>
        public delegate void OrderStatusDelegate(int orderId, String status, int filled,
            int remaining, double avgFillPrice, int permId, int parentId,
            double lastFillPrice, int clientId, String whyHeld);
        public event OrderStatusDelegate OrderStatus;

        public delegate void OpenOrderDelegate(int orderId, Contract contract, Order order, OrderState orderState);
        public event OpenOrderDelegate OpenOrder;

        /// <summary>
        /// Unlike the other end-of-list events in this class, this one carries no id.
        /// </summary>
        public delegate void OpenOrderEndDelegate();
        public event OpenOrderEndDelegate OpenOrderEnd;

        public void openOrderEnd()
        {
            if (OpenOrderEnd != null)
            {
                OpenOrderEnd();
            }
        }

        /// <summary>
        /// The ten arguments are forwarded in declared order. filled and remaining are ints, while
        /// avgFillPrice and lastFillPrice are doubles.
        /// </summary>
        public void orderStatus(int orderId, String status, int filled, int remaining, double avgFillPrice,
            int permId, int parentId, double lastFillPrice, int clientId, String whyHeld)
        {
            if (OrderStatus != null)
            {
                OrderStatus(orderId, status, filled, remaining, avgFillPrice, permId,
                    parentId, lastFillPrice, clientId, whyHeld);
            }
        }

        public void openOrder(int orderId, Contract contract, Order order, OrderState orderState)
        {
            if (OpenOrder != null)
            {
                OpenOrder(orderId, contract, order, orderState);
            }
        }

        public delegate void ScannerDataEndDelegate(int reqId);
        public event ScannerDataEndDelegate ScannerDataEnd;

        public void scannerDataEnd(int reqId)
        {
            if (ScannerDataEnd != null)
            {
                ScannerDataEnd(reqId);
            }
        }

        /// <summary>
        /// time and volume are long here, unlike the int volume of HistoricalData, so one handler
        /// cannot serve both events without conversion.
        /// </summary>
        public delegate void RealtimeBarDelegate(int reqId, long time, double open, double high,
            double low, double close, long volume, double wap, int count);
        public event RealtimeBarDelegate RealtimeBar;

        public void realtimeBar(int reqId, long time, double open, double high,
            double low, double close, long volume, double wap, int count)
        {
            if (RealtimeBar != null)
            {
                RealtimeBar(reqId, time, open, high, low, close, volume, wap, count);
            }
        }

        /// <summary>
        /// time is forwarded as the raw long, with no conversion to a DateTime.
        /// </summary>
        public delegate void CurrentTimeDelegate(long time);
        public event CurrentTimeDelegate CurrentTime;

        public void currentTime(long time)
        {
            if (CurrentTime != null)
            {
                CurrentTime(time);
            }
        }

        /// <summary>
        /// The fundamental data arrives as one string and is forwarded whole.
        /// </summary>
        public delegate void FundamentalDataDelegate(int reqId, String data);
        public event FundamentalDataDelegate FundamentalData;

        public void fundamentalData(int reqId, String data)
        {
            if (FundamentalData != null)
            {
                FundamentalData(reqId, data);
            }
        }

        public delegate void ContractDetailsEndDelegate(int reqId);
        public event ContractDetailsEndDelegate ContractDetailsEnd;

        public void contractDetailsEnd(int reqId)
        {
            if (ContractDetailsEnd != null)
            {
                ContractDetailsEnd(reqId);
            }
        }

        /// <summary>
        /// underComp is passed on as the same object the library supplied to the callback.
        /// </summary>
        public delegate void DeltaNeutralValidationDelegate(int reqId, UnderComp underComp);
        public event DeltaNeutralValidationDelegate DeltaNeutralValidation;

        public void deltaNeutralValidation(int reqId, UnderComp underComp)
        {
            if (DeltaNeutralValidation != null)
            {
                DeltaNeutralValidation(reqId, underComp);
            }
        }

        /// <summary>
        /// Like the other End events, this carries only the id of the request that finished.
        /// </summary>
        public delegate void TickSnapshotEndDelegate(int reqId);
        public event TickSnapshotEndDelegate TickSnapshotEnd;

        public void tickSnapshotEnd(int reqId)
        {
            if (TickSnapshotEnd != null)
            {
                TickSnapshotEnd(reqId);
            }
        }

        /// <summary>
        /// position is an int while the money values are doubles. accountName says which account
        /// the portfolio row belongs to.
        /// </summary>
        public delegate void UpdatePortfolioDelegate(Contract contract, int position, double marketPrice, double marketValue, double averageCost, double unrealizedPNL, double realizedPNL, String accountName);
        public event UpdatePortfolioDelegate UpdatePortfolio;

        public void updatePortfolio(Contract contract, int position, double marketPrice, double marketValue, double averageCost, double unrealizedPNL, double realizedPNL, String accountName)
        {
            if (UpdatePortfolio != null)
            {
                UpdatePortfolio(contract, position, marketPrice, marketValue, averageCost,
                    unrealizedPNL, realizedPNL, accountName);
            }
        }

        /// <summary>
        /// Maps the library's connection-closed callback onto the standard EventHandler pattern,
        /// with this object as sender and empty arguments. This differs from the data events, whose
        /// custom delegates have no sender.
        /// </summary>
        public void connectionClosed()
        {
            if (Disconnection != null)
            {
                Disconnection(this, new EventArgs());
            }
        }

        /// <summary>
        /// Request-level errors: id and errorCode reach subscribers through the nullable fields of
        /// ErrorEventArgs.
        /// </summary>
        public void error(int id, int errorCode, String errorMsg)
        {
            if (Error != null)
            {
                Error(this, new ErrorEventArgs(id, errorCode, errorMsg));
            }
        }

        /// <summary>
        /// Text-only errors leave Id and ErrorCode null in the args.
        /// </summary>
        public void error(String str)
        {
            if (Error != null)
            {
                Error(this, new ErrorEventArgs(str));
            }
        }

        /// <summary>
        /// Only e.Message is forwarded, so the exception's type and stack trace do not reach
        /// subscribers. Error is checked first, so a null e causes no exception while nobody is
        /// subscribed, but it would throw at e.Message once a handler exists.
        /// </summary>
        public void error(Exception e)
        {
            if (Error != null)
            {
                Error(this, new ErrorEventArgs(e.Message));
            }
        }

        /// <summary>
        /// Error and Disconnection follow the EventHandler convention with a sender, while every
        /// other event here uses its own delegate without one. Subscribers to these two receive
        /// this IBSocket as the sender.
        /// </summary>
        public event EventHandler<ErrorEventArgs> Error;
        public event EventHandler Disconnection;
    }
}
