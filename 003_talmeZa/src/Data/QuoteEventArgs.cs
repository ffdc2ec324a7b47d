/*
 * Event arguments carrying one Quote in a public field set by the constructor.
 */
#region using

using System;
using melretix;
using melretix.Collections.Generic;

#endregion using

namespace talmeZa.Data
{
	public class QuoteEventArgs : EventArgs
	{
		public Quote Quote;
		public QuoteEventArgs( Quote quote )
			: base()
		{
			Quote = quote;
		}
	}
}
