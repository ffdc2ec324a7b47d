/*
 * Holds an ordered list of drawing tools that saves itself to and loads itself from a Serializer,
 * and lets callers move a single tool one place up or down. Serialize is one routine for both
 * directions. While it runs, it swaps any tool whose saved type cannot be resolved for a
 * MissingDrawingTool, so a load keeps every stored entry.
 */
using System.ComponentModel;
using melretix;
using melretix.Drawing;
using melretix.Collections.Generic;
using melretix.Serialization;
using melretix.Windows.Forms;
using talmeZa.Analysis.Collections;

namespace talmeZa.Analysis.DrawingTools.Collections
{
	[CustomSerializableAttribute("{3DE3DB46-420B-45a6-BBF0-DC041FB00001}")]
	public class DrawingToolCollection : GenericListCollectionBaseWithEvents<DrawingTool>, ICustomSerializable, IListWithChangeCollectionOrderSupport<DrawingTool>
	{
		public DrawingToolCollection()
		{
		}
		
		public DrawingToolCollection(Serializer serializer)
		{
			Serialize(serializer);
		}

		public void Serialize(Serializer serializer)
		{
			// The handler is attached only while this call runs. The removal below works with a
			// new delegate because delegates compare equal by target and method.
			serializer.CustomSerializableTypeNotFound += new CustomSerializableTypeNotFound(serializer_CustomSerializableTypeNotFound);

			int count = Count;
			serializer.StartElement("DrawingToolCollection");
			// On save this writes Count. On load it replaces count with the stored value, and the
			// loaded tools are appended to whatever the list already holds.
			count = serializer.ElementAttribute("Count", count);
			for(int i = 0; i < count; i++)
			{
				if(serializer.Saving)
				{
					serializer.DataElement<DrawingTool>("DrawingTool", this[i]);
				}
				else
				{
					Add(serializer.DataElement("DrawingTool", (ICustomSerializable)null) as DrawingTool);
				}
			}
			serializer.EndElement();

			serializer.CustomSerializableTypeNotFound -= new CustomSerializableTypeNotFound(serializer_CustomSerializableTypeNotFound);
		}

		private void serializer_CustomSerializableTypeNotFound(object sender, CustomSerializableTypeNotFoundArgs e)
		{
			// A substitute already supplied by another handler is kept.
			if(e.Substitute == null)
			{
				e.Substitute = new MissingDrawingTool(e.LocalName);
			}
		}
		#region IListWithChangeCollectionOrderSupport<DrawingTool> Members
		/// <summary>
		/// Example: in [A, B, C], MoveUp(C) finds index 2, removes C and reinserts it at 1, giving
		/// [A, C, B]. The first item, and any item not in the list (index -1), stays where it is.
		/// </summary>
		public void MoveUp(DrawingTool drawingTool)
		{
			int index = IndexOf(drawingTool);
			if(index >= 1)
			{
				InnerList.RemoveAt(index);
				InnerList.Insert(index - 1, drawingTool);
				// Both edits go straight to InnerList, and one Refresh notification is raised for
				// the whole move.
				OnCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, drawingTool));
			}
		}
		public void MoveDown(DrawingTool drawingTool)
		{
			int index = IndexOf(drawingTool);
			// The last item, and any item not in the list, is left in place.
			if((index >= 0)&&(index < (Count - 1)))
			{
				InnerList.RemoveAt(index);
				InnerList.Insert(index + 1, drawingTool);
				OnCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, drawingTool));
			}
		}
		#endregion
	}
}
