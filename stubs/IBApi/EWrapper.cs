// Stand-in for com.ib.client.EWrapper of the IB API client library (outside code no registry
// serves): the callbacks through which EClientSocket hands on what the trading server sends.
// Only the callbacks this stand-in raises are declared.
using System;

namespace com.ib.client
{
    public interface EWrapper
    {
        void nextValidId(int orderId);
        void historicalData(int reqId, string date, double open, double high, double low,
            double close, int volume, int count, double WAP, bool hasGaps);
        void tickPrice(int tickerId, int field, double price, int canAutoExecute);
        void tickSize(int tickerId, int field, int size);
        void orderStatus(int orderId, String status, int filled, int remaining, double avgFillPrice,
            int permId, int parentId, double lastFillPrice, int clientId, String whyHeld);
        void updatePortfolio(Contract contract, int position, double marketPrice, double marketValue,
            double averageCost, double unrealizedPNL, double realizedPNL, String accountName);
        void error(int id, int errorCode, String errorMsg);
        void error(Exception e);
        void connectionClosed();
    }
}
