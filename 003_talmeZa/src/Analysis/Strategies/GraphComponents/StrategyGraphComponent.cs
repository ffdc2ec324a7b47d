using System.Drawing;
using melretix.Drawing.Charts.Components;
using melretix.Serialization;
using melretix.Windows.Forms;
using talmeZa.Data.Collections;
using talmeZa.Trading.TradeOrders;
using talmeZa.Trading.TradeOrders.Collections;

namespace talmeZa.Analysis.Strategies.GraphComponents
{
	/// <summary>
	/// Draws a strategy's filled orders over its bars: a triangle at the fill price of each order
	/// on its trade bar, pointing up for buys and down for sells. The property table is the
	/// strategy's own (Strategy.Properties), so the strategy's settings sit beside the colours.
	/// </summary>
	[CustomSerializable("{E2D3531B-BA4C-41AB-BC69-C1CA5A2308D3}")]
	public class StrategyGraphComponent : GraphComponentDecorator, IConfigurableProperties, ICustomSerializable
	{
		public Strategy Strategy;
		public TradeOrderCollection TradeOrders;
		public ReadOnlyBarCollectionWithLimiter Bars;

		private PropertyTable _properties = new PropertyTable();

		public StrategyGraphComponent(ReadOnlyBarCollectionWithLimiter bars, TradeOrderCollection tradeOrders)
		{
			Bars = bars;
			TradeOrders = tradeOrders;
			create_properties();
		}

		public StrategyGraphComponent(Serializer serializer)
		{
			create_properties();
			Serialize(serializer);
		}

		private void create_properties()
		{
			_properties.Properties.Add(new PropertySpec("Buy Color", typeof(Color), "Trades"));
			_properties.Properties.Add(new PropertySpec("Sell Color", typeof(Color), "Trades"));
			_properties.Properties.Add(new PropertySpec("Marker Size", typeof(int), "Trades"));
			BuyColor = Color.Green;
			SellColor = Color.Red;
			MarkerSize = 9;
		}

		public Color BuyColor
		{
			get { return (Color)_properties["Buy Color"]; }
			set { _properties["Buy Color"] = value; }
		}

		public Color SellColor
		{
			get { return (Color)_properties["Sell Color"]; }
			set { _properties["Sell Color"] = value; }
		}

		public int MarkerSize
		{
			get { return (int)_properties["Marker Size"]; }
			set { _properties["Marker Size"] = value; }
		}

		public PropertyTable Properties
		{
			get { return _properties; }
		}

		public virtual void Serialize(Serializer serializer)
		{
			serializer.StartElement("StrategyGraphComponent");
			BuyColor = serializer.DataElement("BuyColor", BuyColor);
			SellColor = serializer.DataElement("SellColor", SellColor);
			MarkerSize = serializer.DataElement("MarkerSize", MarkerSize);
			serializer.EndElement();
		}

		/// <summary>
		/// Orders on bars hidden by the bar limiter, or right of the drawn range, are left out.
		/// </summary>
		public override void Draw(Graphics g)
		{
			GraphComponentContext context = ComponentContext;
			if (context == null || TradeOrders == null)
				return;

			int size = MarkerSize;
			using (Brush buy = new SolidBrush(BuyColor))
			using (Brush sell = new SolidBrush(SellColor))
			{
				for (int i = 0; i < TradeOrders.Count; i++)
				{
					TradeOrder order = TradeOrders[i];
					if (order.TradeBar == null || (Bars != null && order.TradeBar.BarNumber >= Bars.Count))
						continue;
					if (order.TradeBar.X > context.RightX || order.TradeBar.X < context.LeftX)
						continue;
					float x = (float)context.GetX(order.TradeBar.X);
					float y = (float)context.GetY(order.Price);
					// The tip of the triangle points at the fill price.
					float h = order.IsBuy ? size : -size;
					PointF[] triangle = { new PointF(x, y), new PointF(x - size / 2f, y + h), new PointF(x + size / 2f, y + h) };
					g.FillPolygon(order.IsBuy ? buy : sell, triangle);
				}
			}
		}
	}
}
