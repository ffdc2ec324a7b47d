/*
 * Describes one chart line (its name, color, width, dash style, update display flag and drawing
 * type) as a property table that a grid can edit. It also supplies a descriptor and a converter
 * for showing such descriptions in a grid. Each value lives twice: in a typed backing field and in
 * the table's named entry. The public setters write both, and each table assignment reaches
 * OnSetValue, which re-reads all six entries into the fields. create_properties runs first in
 * every constructor because it registers the entries that the setters and the cache use.
 */
using System;
using System.ComponentModel;
using melretix.Serialization;
using System.Drawing;
using melretix.Windows.Forms;
using System.Drawing.Design;


namespace melretix.Drawing.Charts.Components {
	/// <summary>
	/// Условное описание линии на графике.
	/// </summary>
	[TypeConverter(typeof(melretix.Drawing.Charts.Components.PlotDescriptionConverter))]
	[CustomSerializable("{AE0AD046-DD7C-41aa-A27B-56F4D3324AD7}")]
	public class PlotDescription: PropertyTable,
		ICustomSerializable {
		#region Конструкторы
		/// <summary>
		/// Registers the six table entries under the "Plot" and "Line" categories, assigns defaults
		/// and hooks validators. Other members reach these entries by their exact name strings, so
		/// renaming an entry means changing the setters and update_properties_cache as well.
		/// </summary>
		private void create_properties() {
			Properties.Add(new PropertySpec("Name", typeof(string),	"Plot"));

			Properties.Add(new PropertySpec("Color", typeof(Color), "Line"));
			Properties.Add(new PropertySpec("Width", typeof(int),	"Line"));
			Properties.Add(new PropertySpec("Dash Style", typeof(DashStyles), "Line"));

			Properties.Add(new PropertySpec("Show Update", typeof(YesNoEnum), "Plot"));
			Properties.Add(new PropertySpec("Type", typeof(PlotType), "Plot"));

			Name			= "";
			LineColor		= Color.Red;
			LineWidth		= 1;
			DashStyle		= DashStyles.Solid;
			ShowUpdate		= YesNoEnum.Yes;
			PlotType		= PlotType.Line;

			// The validators are attached only after the defaults are assigned, so the empty
			// default Name is stored before the non-empty rule is hooked up.
			Properties["Name"].Validate += new PropertySpecValidateEventHandler(Name_Validate);
			Properties["Color"].Validate += new PropertySpecValidateEventHandler(Color_Validate);
			Properties["Width"].Validate += new PropertySpecValidateEventHandler(Width_Validate);

			update_properties_state();
		}

		public PlotDescription() {
			create_properties();
		}
		
		/// <summary>
		/// Shorter form that fixes the drawing type to PlotType.Line.
		/// </summary>
		public PlotDescription(string name, Color lineColor, int lineWidth, DashStyles dashStyle,
			YesNoEnum showUpdate):
				this(name, lineColor, lineWidth, dashStyle, showUpdate, PlotType.Line) {
		}

		public PlotDescription(string name, Color lineColor, int lineWidth, DashStyles dashStyle,
			YesNoEnum showUpdate, PlotType plotType) {

			create_properties();

			// Assigned after create_properties so these values replace the defaults in both the
			// fields and the table.
			Name		= name;
			LineColor	= lineColor;
			LineWidth	= lineWidth;
			DashStyle	= dashStyle;
			ShowUpdate	= showUpdate;
			PlotType	= plotType;
		}
		#endregion

		#region Методы-свойства
		// кэш параметрических полей (контейнеров для доступа к
		// значениям параметрических полей)
		private void update_properties_cache() {
			// имя
			_name = (string)this["Name"];

			// цвет линии
			_line_color = (Color)this["Color"];

			// толщина линии
			_line_width = (int)this["Width"];

			// стиль рисования линии
			_dash_style = (DashStyles)this["Dash Style"];

			// отображение обновлений
			_show_update = (YesNoEnum)this["Show Update"];

			// тип отрисовки
			_plot_type = (PlotType)this["Type"];
		}
		// имя
		private string _name;
		/// <summary>
		/// Условное имя линии.
		/// </summary>
		public string Name {
			get {
				return _name;
			} // get

			// Writes the field and then the table entry; the table write reaches OnSetValue, which
			// re-reads every entry into its field.
			set {
				_name = value;
				this["Name"] = value;
			} // set
		}

		// цвет линии
		private Color _line_color;
		/// <summary>
		/// Цвет условной линии.
		/// </summary>
		public Color LineColor {
			get {
				return _line_color;
			} // get

			set {
				_line_color = value;
				this["Color"] = value;
			} // set
		}

		// толщина линии
		private int	_line_width;
		/// <summary>
		/// Толщина условной линии.
		/// </summary>
		public int LineWidth {
			get {
				return _line_width;
			} // get

			set {
				_line_width = value;
				this["Width"] = value;
			} // set
		}

		// стиль рисования линии
		private DashStyles _dash_style;
		/// <summary>
		/// Стиль рисования условной линии.
		/// </summary>
		public DashStyles DashStyle {
			get {
				return _dash_style;
			} // get

			set {
				_dash_style = value;
				this["Dash Style"] = value;
			} // set
		}

		// отображать обновления
		private YesNoEnum _show_update;
		/// <summary>
		/// Определяет, должно ли отображаться обновление.
		/// </summary>
		public YesNoEnum ShowUpdate {
			get {
				return _show_update;
			} // get

			set {
				_show_update = value;
				this["Show Update"] = value;
			} // set
		}

		// тип отрисовки
		private PlotType _plot_type;
		/// <summary>
		/// Тип отрисовки условной линии.
		/// </summary>
		public PlotType PlotType {
			get {
				return _plot_type;
			} // get

			set {
				_plot_type = value;
				this["Type"] = value;
			} // set
		}
		#endregion

		#region Методы управления видимостью и доступом к параметрам
		// установить состояние параметров
		private void update_properties_state() {
		} // update_properties_state
		// обработчик присваивания значения
		protected override void OnSetValue(PropertySpecEventArgs e) {
			// Base handling runs first so the new value is in the table before the cache is
			// rebuilt from it; this also keeps the fields current when an entry is changed through
			// the table instead of a setter.
			base.OnSetValue(e);

			// перечитать значения всех параметрических полей
			update_properties_cache();
		} // OnSetValue
		#endregion

		#region Обработчики событий свойств
		// обработчик события Validate поля "Name" 
		private void Name_Validate(object sender, PropertySpecValidateEventArgs e) {
			// Rejects only the empty string.
			e.Correct = ((string)e.NewValue != "");
		} // Name_Validate

		// обработчик события Validate поля "Color" 
		private void Color_Validate(object sender, PropertySpecValidateEventArgs e) {
			e.Correct = ((Color)e.NewValue != Color.Empty);
		} // Color_Validate

		// обработчик события Validate поля "Width" 
		private void Width_Validate(object sender, PropertySpecValidateEventArgs e) {
			// Accepts widths of 1 and up; 0 or a negative width is marked incorrect.
			e.Correct = (int)e.NewValue >= 1;
		}
		#endregion

		#region Специфические обработчики параметров
		/// <summary>
		/// Public handlers for Validate events of another table: each copies an accepted value into
		/// this description through its setter, so the field and table here follow that table. A
		/// color must be non-empty, as in Color_Validate.
		/// </summary>
		public void MultilineIndicator_LineColor_Validate(object sender, PropertySpecValidateEventArgs e) {

			if ((Color)e.NewValue != Color.Empty) {
				LineColor = (Color)e.NewValue;
			} else {
				e.Correct = false;
			}
		} // MultilineIndicator_LineColor_Validate

		public void MultilineIndicator_LineWidth_Validate(object sender, PropertySpecValidateEventArgs e) {
			// Same lower bound as Width_Validate: a width of 0 sets e.Correct to false and leaves
			// LineWidth unchanged.
			if ((int)e.NewValue >= 1) {
				LineWidth = (int)e.NewValue;
			} else {
				e.Correct = false;
			}
		} // MultilineIndicator_LineWidth_Validate

		/// <summary>
		/// The dash style, update flag and type handlers accept every value and never set
		/// e.Correct.
		/// </summary>
		public void MultilineIndicator_DashStyle_Validate(object sender, PropertySpecValidateEventArgs e) {
			DashStyle = (DashStyles)e.NewValue;
		} // MultilineIndicator_DashStyle_Validate

		public void MultilineIndicator_ShowUpdate_Validate(object sender, PropertySpecValidateEventArgs e) {
			ShowUpdate = (YesNoEnum)e.NewValue;
		} // MultilineIndicator_ShowUpdate_Validate

		public void MultilineIndicator_Type_Validate(object sender, PropertySpecValidateEventArgs e) {
			this.PlotType = (PlotType)e.NewValue;
		} // MultilineIndicator_Type_Validate
		#endregion

		#region Реализация ICustomSerializable
		/// <summary>
		/// Loading constructor: the defaults from create_properties are the values handed to the
		/// serializer, so any element that Serialize does not exchange keeps its default.
		/// </summary>
		public PlotDescription(Serializer serializer) {
			create_properties();
			Serialize(serializer);

			update_properties_state();
		}

		override public void Serialize(Serializer serializer) {
			serializer.StartElement("PlotDescription");

			// Each DataElement call receives the current value, and its result is assigned back
			// through the setter, so the same sequence serves both saving and the loading
			// constructor.
			Name		= serializer.DataElement("Name", Name);
			LineColor	= serializer.DataElement("LineColor", LineColor);
			LineWidth	= serializer.DataElement("LineWidth", LineWidth);
			DashStyle	= (DashStyles)serializer.DataElement("DashStyle", (Enum)DashStyle, typeof(DashStyles));
			ShowUpdate	= serializer.DataElement("ShowUpdate", ShowUpdate);

			// Type is exchanged only when the actual format version is 9 or higher; data loaded at
			// version 8 keeps the PlotType.Line default set by create_properties.
			if (serializer.ActualFormatVersion >= 9) {
				PlotType	= (PlotType)serializer.DataElement("Type", (Enum)PlotType, typeof(PlotType));
			} // if

			serializer.EndElement();
		}
		#endregion

		/// <summary>
		/// Sums the hash codes of all six values, weighted 1 to 6 in property order, so each of
		/// them contributes to the result.
		/// </summary>
		public override int GetHashCode() {
			return Name.GetHashCode() + LineColor.GetHashCode() * 2 + LineWidth.GetHashCode() * 3 +
				DashStyle.GetHashCode() * 4 + ShowUpdate.GetHashCode() * 5 + PlotType.GetHashCode() * 6;
		}
	} // PlotDescription



	/// <summary>
	/// Класс, описывающий доступ к значениям параметров,
	/// хранимым в коллекции типа PlotDescriptionsCollection
	/// </summary>
	internal class PlotDescriptionPropertyDescriptor: PropertyDescriptor{
		/// <summary>
		/// Exposes one element of a PlotDescriptionCollection as a grid property named by its
		/// position, so index 2 gives "#2". The collection and index are stored, not the element,
		/// so later reads see the collection's current contents.
		/// </summary>
		public PlotDescriptionPropertyDescriptor(melretix.Drawing.Charts.Components.Collections.PlotDescriptionCollection coll, int idx):
			base("#" + idx.ToString(), null) {

			collection	= coll;
			index		= idx;
		}

		melretix.Drawing.Charts.Components.Collections.PlotDescriptionCollection collection = null;
		int index = -1;

		public override AttributeCollection Attributes {
			get {
				return new AttributeCollection(null);
			}
		}

		public override bool CanResetValue(object component) {
			return true;
		}

		public override Type ComponentType {
			get {
				return collection.GetType();
			}
		}

		public override string DisplayName {
			get {
				// The grid label is the plot's own Name, not the "#index" property name.
				PlotDescription maind = collection[index];

				if (maind != null) {
					return maind.Name;
				} else {
					return null;
				}
			}
		}

		public override string Description {
			get {
				PlotDescription maind = collection[index];

				if (maind != null) {
					System.Text.StringBuilder builder = new System.Text.StringBuilder();

					builder.Append(maind.Name);

					return builder.ToString();
				} else {
					return null;
				}
			}
		}

		public override object GetValue(object component) {
			// An index at or past Count yields null instead of an element.
			if (index < collection.Count) {
				return collection[index];
			} else {
				return null;
			}
		}

		/// <summary>
		/// Always read-only, which matches SetValue and ResetValue doing nothing.
		/// </summary>
		public override bool IsReadOnly {
			get {
				return true;
			}
		}

		public override string Name {
			get {
				return "#" + index.ToString();
			}
		}

		public override Type PropertyType {
			get {
				if (index < collection.Count) {
					return collection[index].GetType();
				} else {
					return null;
				}
			}
		}

		public override void ResetValue(object component) {

		}

		public override bool ShouldSerializeValue(object component) {
			return true;
		}

		public override void SetValue(object component, object value) {
		}

	} //   PlotDescriptionPropertyDescriptor



	/// <summary>
	/// Класс описывающий пользовательское дополнение
	/// для вывода информации в свойствах в красивом виде
	/// </summary>
	internal class PlotDescriptionConverter: ExpandableObjectConverter {
		#region Реализация пользовательского описания

		/// <summary>
		/// Only a PlotDescription converted to string gets custom text; every other case goes to
		/// ExpandableObjectConverter, which keeps the entry expandable in a grid.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture, object value, Type destType) {

			if (destType == typeof(string) && value is PlotDescription) {
				PlotDescription d = (PlotDescription)value;

				// The name is appended directly after "Plot", so Name "MA" gives "PlotMA".
				return "Plot" + d.Name;
			} else {
				return base.ConvertTo(context, culture, value, destType);
			}
		}
		#endregion 
	} // PlotDescriptionConverter

} // melretix.Drawing.Charts.Components
