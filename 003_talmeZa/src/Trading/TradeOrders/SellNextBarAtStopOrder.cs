/*
 * A sell order that fills on the bar right after the order bar, while a long position is open and
 * the price has fallen to or below a stop price. The three constructors differ only in what they
 * pass to SellOrder: an optional name and whether to sell from a specified entry. IsExpired drops
 * the order once that one bar has passed, and back tests fill it at the stop price.
 */
namespace talmeZa.Trading.TradeOrders
{
    using System;
    using talmeZa.Analysis.Strategies;
    using talmeZa.Data;

    public class SellNextBarAtStopOrder : SellOrder
    {
        private double _stop_price;

        public SellNextBarAtStopOrder(Strategy strategy, Bar orderBar, double stopPrice, int quantity, bool quantityIsTotal) :
            base(strategy, orderBar, quantity, quantityIsTotal)
        {
            _stop_price = stopPrice;
        }

        public SellNextBarAtStopOrder(Strategy strategy, Bar orderBar, string name, double stopPrice, int quantity, bool quantityIsTotal) :
            base(strategy, orderBar, name, quantity, quantityIsTotal)
        {
            _stop_price = stopPrice;
        }

        public SellNextBarAtStopOrder(Strategy strategy, Bar orderBar, string name, double stopPrice, int quantity, bool quantityIsTotal, bool sellFromSpecifiedEntry) :
            base(strategy, orderBar, name, quantity, quantityIsTotal, sellFromSpecifiedEntry)
        {
            _stop_price = stopPrice;
        }

        public override TradeOrderType Type
        {
            get { return TradeOrderType.NextBarAtStop; }
        }

        protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
        {
            // All three conditions must hold. For example, with order bar 41 and stop 99.5, bar 42
            // trading at 99.4 while long executes, but bar 42 at 99.6, or any other bar, does not.
            if ((Strategy.Context.TradeOrders.CurrentMarketPositionValue > 0) &&
                (((IBarModifier)bar).BarNumber == ((IBarModifier)OrderBar).BarNumber + 1) &&
                (currentPrice <= _stop_price))
            {
                return true;
            }

            return false;
        }

        public override bool IsExpired(Bar bar)
        {
            // With order bar 41, bar 42 is still live and bar 43 or later is expired, so the order
            // gets exactly one bar to fill.
            return (((IBarModifier)bar).BarNumber > ((IBarModifier)OrderBar).BarNumber + 1);
        }

        protected override double GetBackTestPrice(double currentPrice, Bar currentBar)
        {
            // The back-test fill uses the stop price itself, whatever the current price is.
            return _stop_price;
        }
    }
}
