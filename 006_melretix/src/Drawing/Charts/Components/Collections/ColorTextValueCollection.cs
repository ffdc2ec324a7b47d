/*
 * Ordered list of ColorTextValue items that can also be looked up by name, with helpers that build
 * items from a name, text and color. It saves and loads itself through the custom serializer by
 * writing a count followed by each item. On load, items are appended to whatever the list already
 * holds.
 */
using System;
using System.Drawing;
using melretix.Collections.Generic;
using melretix.Serialization;

namespace melretix.Drawing.Charts.Components.Collections
{
	[CustomSerializable("{F6438775-3FBA-4ee4-9CA9-29A577D4116C}")]
	public class ColorTextValueCollection:GenericListCollectionBase<ColorTextValue>,ICustomSerializable
	{
		#region Constructor
		public ColorTextValueCollection()
		{
		}
		public ColorTextValueCollection(ColorTextValue[] items)
		{
			AddRange(items);
		}
			
		public ColorTextValueCollection(ColorTextValueCollection items)
		{
			AddRange(items);
		}
		#endregion
		#region Public
		public virtual void AddRange(ColorTextValue[] items)
		{
			foreach(ColorTextValue item in items)
			{
				Add(item);
			}	
		}			
				
		public virtual void AddRange(ColorTextValueCollection items)
		{
			foreach(ColorTextValue item in items)
			{
				Add(item);
			}	
		}			
				
		public override void Add(ColorTextValue value)
		{
			base.Add(value);
		}
		/// <summary>
		/// Convenience overloads build a ColorTextValue; the name-only form uses an empty text and,
		/// like the two-argument form, a black color.
		/// </summary>
		public virtual void Add(string name,string text,Color color)
		{
			Add(new ColorTextValue(name,text,color));
		}
		public virtual void Add(string name,string text)
		{
			Add(new ColorTextValue(name,text));
		}
		public virtual void Add(string name)
		{
			Add(new ColorTextValue(name,String.Empty));
		}
		public override bool Contains(ColorTextValue value)
		{
			return base.Contains(value);
		}
				
		public override int IndexOf(ColorTextValue value)
		{
			return base.IndexOf(value);
		}
		public override void Insert(int index, ColorTextValue value)
		{
			base.Insert(index,value);
		}
		public override ColorTextValue this[int index]
		{
			get
			{
				return base[index];
				
			}
			set
			{
				base[index] = value;
			}
		}
		/// <summary>
		/// Linear search by Name; returns the first match, or null when no item has that name.
		/// </summary>
		public virtual ColorTextValue this[string textValueName]
		{
			get
			{
				for(int i=0;i<this.Count;++i)
				{
					if(this[i].Name==textValueName)
						return this[i];
				}
				return null;
			}
		}
				

		public override bool Remove(ColorTextValue value)
		{
			return base.Remove(value);
		}


		#endregion
		#region Serializable
		public ColorTextValueCollection(Serializer serializer)
		{
			Serialize(serializer);	
		}
		/// <summary>
		/// The count is written when saving and read back when loading, which then drives how many
		/// items are created and appended.
		/// </summary>
		public void Serialize(Serializer serializer)
		{
			serializer.StartElement("ColorTextValueCollection");
			int count=serializer.DataElement("Count",this.Count);
			for(int i=0;i<count;++i)
			{
				if(serializer.Saving)
				{
					this[i].Serialize(serializer);
				}
				else
				{
					this.Add(new ColorTextValue(serializer));
				}
			}
			serializer.EndElement();
		}
		#endregion
	}
}
