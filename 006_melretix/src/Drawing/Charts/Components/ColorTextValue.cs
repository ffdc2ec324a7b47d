/*
 * Name and text pair whose color lives inside its own solid brush, so the brush handed out always
 * paints in the current color, defaulting to black.
 */
using System.Drawing;
using melretix.Serialization;

namespace melretix.Drawing.Charts.Components
{
	[CustomSerializable("{3B4214A1-1482-4f44-BB8B-90FC206C5DDD}")]
	public class ColorTextValue:ICustomSerializable
	{
		public string Name;
		public string Text;
		SolidBrush _brush;
		public ColorTextValue(string name,string text)
		{
			Name=name;
			Text=text;
			_brush=new SolidBrush(Color.Black);
		}
		public ColorTextValue(string name,string text,Color color):this(name,text)
		{
			_brush=new SolidBrush(color);
		}
		public ColorTextValue(Serializer serializer)
		{
			_brush=new SolidBrush(Color.Black);
			this.Serialize(serializer);
		}
		public void Serialize(Serializer serializer)
		{
			serializer.StartElement("ColorTextValue");
			this.Name=serializer.DataElement("Name",Name);
			this.Text=serializer.DataElement("Text",Text);
			this.Color=serializer.DataElement("Color",this.Color);
			serializer.EndElement();
			// On load a new brush is made from the loaded color, replacing the black one set up by
			// the loading constructor.
			if(serializer.Loading)
			{
				this._brush=new SolidBrush(this.Color);
			}
		}
		public SolidBrush Brush
		{
			get
			{
				return _brush;
			}
		}
		/// <summary>
		/// Reads and writes the brush's color directly, so changing it also changes the brush that
		/// callers may already hold.
		/// </summary>
		public Color Color
		{
			get
			{
				return _brush.Color;
			}
			set
			{
				if(value!=_brush.Color)
				{
					_brush.Color=value;
				}
			}
		}
	}
}
