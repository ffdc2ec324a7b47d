/*
 * Alert for a trade order, attributed to the order's strategy. Its text joins the order's name,
 * action, quantity and price, for example "Exit Sell 2  @ 101.5", with two spaces before the @.
 * Unlike a plain Alert, it has no tag, keeps duplicates and has priority 0.
 */
#region Using directives

using System;
using System.Drawing.Design;
using System.Text;

using melretix;
using melretix.Drawing;
using melretix.Serialization;

using talmeZa.Analysis;
using talmeZa.Data;
using talmeZa.Trading.TradeOrders;

#endregion

namespace talmeZa.Messages.Alerts
{
    public class TradeAlert : Alert
    {
        public TradeAlert(TradeOrder tradeOrder, AlertProperties alertProperties)
            : base(tradeOrder.Strategy, alertProperties)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(tradeOrder.Name);
            sb.Append(" ");
            sb.Append(tradeOrder.Action.ToString()); 
            sb.Append(" ");
            sb.Append(tradeOrder.Quantity);
            sb.Append("  @ ");
            sb.Append(tradeOrder.Price);

            Text = sb.ToString();
        }

        public override string CategoryName
        {
            get { return "TradeAlert"; }
        }

        public override int Priority
        {
            get { return 0; }
        }

        public override int? MessageTag
        {
            get { return null; }
        }

        public override bool RemoveMessagesWithDuplicateMessageTag
        {
            get { return false; }
        }
    }
}
