/*
 * A plain List<GraphComponent> with two copying constructors. Unlike the event-raising
 * collections, changes to it raise no notifications.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Collections.Generic;

using melretix.Drawing.Charts;
using melretix.Collections.Generic;


namespace melretix.Drawing.Charts.Components.Collections
{
	/// <summary>
	/// GraphComponentCollection is a collection of GraphComponents.
	/// </summary>
	public class GraphComponentCollection : List<GraphComponent>
	{
		public GraphComponentCollection() { }
		//-----------------------------------------------------------
		public GraphComponentCollection(GraphComponent[] items) 
		{
			// List<T>.AddRange appends in order and throws ArgumentNullException for a null
			// argument.
			this.AddRange(items);
		}
		//-----------------------------------------------------------
		public GraphComponentCollection(GraphComponentCollection items) 
		{
			// Copies references: the GraphComponent objects are shared with the source collection,
			// not duplicated.
			this.AddRange(items);
		}
		//-----------------------------------------------------------
	} 
	//===========================================================
}
