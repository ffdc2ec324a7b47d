/*
 * Owner-drawn menu item that paints an optional image, a check mark, its text and shortcut text.
 * OnDrawItem chooses one of two renderers from the static Style, which every instance shares. The
 * default Office XP/2003 look uses DrawMenuItem and its helpers, colored from Globals. The classic
 * look is built from DrawImage, DrawBackground and DrawText and adapts to the system flat-menu
 * setting. OnMeasureItem sizes items the same way for both, cloning and merging copy the image and
 * reapply owner drawing, and the indexers are chainable setters that return the item itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

using melretix.Application.Framework;
using melretix.Windows.Forms.CommandBar;
using melretix.Windows.Forms.Win32GDI;

namespace melretix.Windows.Forms
{
	/// <summary>
	///	MenuItemWithImage provides a MenuItem that can display an image alongside
	///	the text.
	/// </summary>
	/// <example>
	///	MenuItemWithImage mi = new MenuItemWithImage("Text");
	///	mi.Image = new Bitmap("image.bmp");
	///	contextMenu.MenuItems.Add(mi);
	/// </example>
	public class MenuItemWithImage : MenuItem
	{
		private Image _image;

		/// <summary>
		/// Every constructor calls this, so each item is owner-drawn and the draw and measure
		/// overrides below take effect.
		/// </summary>
		private void internal_construct()
		{
			this.OwnerDraw = true;
		}

		/// <summary>
		/// Size of the image column used by the classic renderer and by OnMeasureItem; the XP
		/// renderer uses Globals.PIC_AREA_SIZE and a fixed 16-pixel cap instead.
		/// </summary>
		protected Size ImageSize = new Size(16,16);



		public MenuItemWithImage() : base()
		{
			this.internal_construct();
		}
		public MenuItemWithImage(string text) : base(text)
		{
			this.internal_construct();
		}
		public MenuItemWithImage(string text, EventHandler onClick) : base(text, onClick)
		{
			this.internal_construct();
		}
		public MenuItemWithImage(string text, MenuItem[] items) : base(text, items)
		{
			this.internal_construct();
		}
		public MenuItemWithImage(string text, EventHandler onClick, Shortcut shortcut) : base(text, onClick, shortcut)
		{
			this.internal_construct();
		}
		public MenuItemWithImage(MenuMerge mergeType, int mergeOrder, Shortcut shortcut, string text, EventHandler onClick, EventHandler onPopup, EventHandler onSelect, MenuItem[] items) : base(mergeType, mergeOrder, shortcut, text, onClick, onPopup, onSelect, items)
		{
			this.internal_construct();
		}

		public Image Image
		{
			get
			{
				return _image;
			}
			set
			{
				_image = value;
			}
		}

		/// <summary>
		/// Queried on every access, so a change to the system setting shows up at the next paint.
		/// </summary>
		private bool IsFlatMenu
		{
			get
			{
				// Before Windows XP (version 5.1) the flat-menu parameter is not requested, and
				// the classic 3D style is assumed.
				if (Environment.OSVersion.Version < new Version(5, 1, 0, 0))
					return false;

				int result = 0;
				Windows.Forms.CommandBar.NativeMethods.SystemParametersInfo(SPI.SPI_GETFLATMENU, 0, ref result, 0);
				return (result != 0);
			}
		}

		public override MenuItem MergeMenu()
		{
			// CloneMenu is overridden below to return a MenuItemWithImage, which is what makes
			// this cast hold.
			MenuItem miNew = this.CloneMenu();
			((MenuItemWithImage) miNew).Image = this.Image;
			ReInitOwnerDraw(miNew);
			return miNew;
		}

		public override void MergeMenu(Menu menuSrc)
		{
			base.MergeMenu(menuSrc);
			// After the base merge, the whole tree under this item is re-flagged for owner
			// drawing.
			ReInitOwnerDraw(this);
		}

		/// <summary>
		/// Recurses through all submenus; onlySubitems skips only the item passed in, because the
		/// recursive calls pass false.
		/// </summary>
		static void ReInitOwnerDraw(MenuItem menuItem, bool onlySubitems)
		{
			MenuItemWithImage miwi = (menuItem as MenuItemWithImage);
			if(miwi!=null && menuItem.OwnerDraw && !onlySubitems)
			{
				// Switching OwnerDraw off and back on sets the flag again, instead of assigning
				// the value it already holds.
				menuItem.OwnerDraw = false;
				menuItem.OwnerDraw = true;
			}

			for(int i=0;i<menuItem.MenuItems.Count;++i)
				ReInitOwnerDraw (menuItem.MenuItems[i]);
		}
		static void ReInitOwnerDraw(MenuItem menuItem)
		{
			ReInitOwnerDraw(menuItem, false);
		}

		void DrawBackground(Graphics graphics, Rectangle rectangle, bool selected)
		{
			Brush backgroundBrush = selected ? SystemBrushes.Highlight : SystemBrushes.Menu;

			graphics.FillRectangle(backgroundBrush, rectangle);
		}
		void DrawCheck(Graphics graphics, Rectangle rectangle, Color color)
		{
			Bitmap bitmap = new Bitmap(rectangle.Width, rectangle.Height);

			Graphics bitmapGraphics = Graphics.FromImage(bitmap);

			ControlPaint.DrawMenuGlyph(
				bitmapGraphics,
				0,
				0,
				rectangle.Width,
				rectangle.Height,
				MenuGlyph.Checkmark);

			bitmapGraphics.Flush();

			// The glyph is drawn black on white in a scratch bitmap. White becomes transparent and
			// black is remapped to the requested color, so only the mark shows over the
			// background.
			bitmap.MakeTransparent(Color.White);

			ImageAttributes imageAttributes = new ImageAttributes();
			ColorMap colorMap = new ColorMap();

			colorMap.OldColor = Color.Black;
			colorMap.NewColor = color;

			imageAttributes.SetRemapTable(new ColorMap[] {colorMap});
			graphics.DrawImage(
				bitmap,
				rectangle,
				0, 0, rectangle.Width, rectangle.Height,
				GraphicsUnit.Pixel,
				imageAttributes);
		}
		void DrawImage(Graphics graphics, Rectangle bounds, bool selected, bool disabled)
		{
			// The image column is ImageSize.Width + 6 wide (22 with the default 16×16) and spans
			// the full item height.
			Rectangle imageBackgroundRectangle = new Rectangle(bounds.X, bounds.Y, this.ImageSize.Width+6, bounds.Height);
			Size imageCheckSize = SystemInformation.MenuCheckSize;
			// Centers the system check size in that column; with a 13-pixel check, X is bounds.X +
			// 1 + (22 - 13) / 2 = bounds.X + 5.
			Rectangle imageCheckRectangle = new Rectangle(
				bounds.X + 1 + ((this.ImageSize.Width + 6) - imageCheckSize.Width) / 2,
				bounds.Y + (bounds.Height - imageCheckSize.Height) / 2,
				imageCheckSize.Width,
				imageCheckSize.Height);

			if (IsFlatMenu)
			{
				DrawBackground(graphics, imageBackgroundRectangle, selected);

				// In flat menus a checked item gets a highlight-colored frame 19 pixels wide with
				// a menu-colored interior, so the image or mark sits inside a box.
				if (this.Checked)
				{
					int height = bounds.Height - 2;
					graphics.DrawRectangle(
						SystemPens.Highlight,
						new Rectangle(
						bounds.X + 1,
						bounds.Y + 1,
						this.ImageSize.Width + 3,
						height - 1));
					graphics.FillRectangle(
						SystemBrushes.Menu,
						new Rectangle(
						bounds.X + 2,
						bounds.Y + 2,
						this.ImageSize.Width + 2,
						height - 2));
				}

				Image image = this.Image;

				if (image != null)
				{
					Point location = new Point(
						bounds.X + 3,
						bounds.Y + (bounds.Height - image.Height) / 2);

					Windows.Forms.CommandBar.NativeMethods.DrawImage(graphics, image, location, disabled);
				}
				else
				{
					// The check glyph appears only when there is no image; a checked item with an
					// image shows just the frame.
					if (this.Checked)
					{
						Color color =
							disabled ? SystemColors.GrayText : SystemColors.MenuText;

						DrawCheck(graphics, imageCheckRectangle, color);
					}
				}
			}
			else
			{
				Image image = this.Image;

				// Classic style: without an image, the column follows the selection highlight like
				// the text does.
				if (image == null)
				{
					DrawBackground(graphics, imageBackgroundRectangle, selected);

					if (this.Checked)
					{
						Color color =
							disabled
							?
								selected
									? SystemColors.GrayText
									: SystemColors.ControlDark
							:
								selected
									? SystemColors.HighlightText
									: SystemColors.MenuText;

						DrawCheck(graphics, imageCheckRectangle, color);
					}
				}
				else
				{
					// With an image the column stays unhighlighted. A sunken border marks a
					// checked item and a raised border a selected one, with checked taking
					// precedence.
					DrawBackground(graphics, imageBackgroundRectangle, false);

					if (this.Checked)
						ControlPaint.DrawBorder3D(graphics, imageBackgroundRectangle, Border3DStyle.SunkenOuter);
					else if (selected)
						ControlPaint.DrawBorder3D(graphics, imageBackgroundRectangle, Border3DStyle.RaisedInner);

					// The image is placed 3 pixels in from the left and vertically centered on its
					// own height, without scaling.
					Point location = new Point(
						bounds.X + 3,
						bounds.Y + (bounds.Height - image.Height) / 2);

					Windows.Forms.CommandBar.NativeMethods.DrawImage(graphics, image, location, disabled);
				}
			}
		}
		void DrawText(
			TextGraphics textGraphics,
			string text,
			Point point,
			bool selected,
			bool disabled)
		{
			// Disabled text is gray when selected and dark otherwise; enabled text uses the
			// highlight-text or menu-text color.
			Color color =
				disabled 
				?
					selected
						? SystemColors.GrayText
						: SystemColors.ControlDark
				:
					selected
						? SystemColors.HighlightText
						: SystemColors.MenuText;

			if (!IsFlatMenu)
			{
				// In classic menus, disabled unselected text looks embossed: a light copy offset
				// one pixel down and right is drawn first, then the dark text over it.
				if (disabled && !selected)
				{
					textGraphics.DrawText(
						text,
						new Point(
						point.X + 1,
						point.Y + 1),
						SystemInformation.MenuFont,
						SystemColors.ControlLightLight);
				}
			}

			textGraphics.DrawText(
				text,
				point,
				SystemInformation.MenuFont,
				color);
		}

		#region Overrides

		public override MenuItem CloneMenu()
		{
			// Copies the base MenuItem state, then sets the image and the owner-draw flag
			// explicitly.
			MenuItemWithImage miClone = new MenuItemWithImage();
			miClone.CloneMenu(this);
			miClone.Image = this.Image;
			miClone.OwnerDraw = this.OwnerDraw;
			return miClone;
		}
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			//if the menu item style is Office XP/2003 then draw the item using our own method.
			if( Style == MenuItemStyle.OfficeXP2003 )
			{
			  // Style is static, so this choice applies to every item at once; the rest of this
			  // method is the classic renderer.
			  DrawMenuItem( e, this );
			  return;
			}

			Graphics graphics = e.Graphics;
			Rectangle bounds = e.Bounds;

			bool selected = ((e.State & DrawItemState.Selected) != 0);
			bool disabled = ((e.State & DrawItemState.Disabled) != 0);

			// A Text of exactly "-" is treated as a separator in both drawing and measuring.
			if (this.Text == "-")
			{
				// Draws an etched line across the full width at the item's vertical middle.
				Rectangle separatorRectangle = new Rectangle(bounds.X, bounds.Y + bounds.Height/2, bounds.Width, bounds.Height);
				ControlPaint.DrawBorder3D(graphics, separatorRectangle, Border3DStyle.Etched, System.Windows.Forms.Border3DSide.Top);
			}
			else
			{
				DrawImage(graphics, bounds, selected, disabled);

				// The text area begins after the 22-pixel image column (6 + ImageSize.Width) and
				// gets its own selection background.
				Rectangle textBackgroundRectangle = new Rectangle(
					bounds.X + (6 + this.ImageSize.Width),
					bounds.Y,
					bounds.Width - (6 + this.ImageSize.Width),
					bounds.Height);

				DrawBackground(graphics, textBackgroundRectangle, selected);

				using (TextGraphics tg = new TextGraphics(graphics))
				{
					// text
					if (this.Text != null && this.Text.Length > 0)
					{
						Size size = tg.MeasureText(
							this.Text,
							SystemInformation.MenuFont);

						Point point = new Point();
						// Text starts 3 pixels into the text area, at bounds.X + 25 with the
						// default image size.
						point.X = bounds.X + (3 + this.ImageSize.Width + 6);
						point.Y = bounds.Y + (bounds.Height - size.Height) / 2;

						DrawText(tg, this.Text, point, selected, disabled);
					}

					// shortcut

					if (this.ShowShortcut				&& this.Shortcut != Shortcut.None)
					{
						// The type converter turns the Shortcut value into display text using the
						// invariant culture.
						string s = TypeDescriptor.GetConverter(typeof (Shortcut)).ConvertToString(null, CultureInfo.InvariantCulture, this.Shortcut);
						Size size = tg.MeasureText(s, SystemInformation.MenuFont);

						Point point = new Point();
						// Right-aligns the shortcut and keeps 22 pixels clear at the right edge;
						// with a width of 200 and a 40-pixel shortcut it starts at bounds.X + 138.
						point.X = bounds.X + (bounds.Width - 3 - ImageSize.Width - 3 - size.Width);
						point.Y = bounds.Y + (bounds.Height - size.Height) / 2;

						DrawText(tg, s, point, selected, disabled);
					}
				}
			}
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			Graphics graphics = e.Graphics;

			if (this.Text == "-")
			{
				// Separators take no width of their own and half the system menu height.
				e.ItemWidth = 0;
				e.ItemHeight = SystemInformation.MenuHeight / 2;
			}
			else
			{
				// Reserves two image-sized columns with margins before any text: 48 pixels wide
				// and 22 high with the default 16×16 size.
				Size size = new Size(0, 0);

				// image
				size.Width +=
					3/*left margin*/
					+ this.ImageSize.Width
					+ 3/*right margin*/
					+ 3/*separator*/
					+ 1/*important, separator*/
					+ 3/*left margin*/
					+ this.ImageSize.Width
					+ 3/*right margin*/;

				size.Height += 3 + this.ImageSize.Height + 3;

				string s = this.Text;
				if (this.ShowShortcut && this.Shortcut != Shortcut.None)
				{
					// The shortcut is appended directly to the text, so a single measurement
					// covers both.
					s += TypeDescriptor.GetConverter(typeof (Shortcut)).ConvertToString(null, CultureInfo.InvariantCulture, this.Shortcut);
				}

				using (TextGraphics tg = new TextGraphics(graphics))
				{
					Size sizeText	= tg.MeasureText(	s, SystemInformation.MenuFont);
					size.Width		+= sizeText.Width;
					// Text height plus 8 replaces the minimum only when it is larger; 15-pixel
					// text gives 23, which beats 22.
					sizeText.Height += 8;

					if (sizeText.Height > size.Height)
					{
						size.Height = sizeText.Height;
					}
				}

				e.ItemWidth = size.Width;
				e.ItemHeight = size.Height;
			}
		}

		#endregion

		#region Indexers

		/// <summary>
		/// These indexers are chainable setters read for their side effects, as in
		/// item[handler][Shortcut.CtrlS]; each read of an event indexer subscribes its handlers
		/// again.
		/// </summary>
		public MenuItemWithImage this[EventHandler onClick]								{get{if(onClick != null) Click+=onClick;return this;}}
		public MenuItemWithImage this[EventHandler onClick, EventHandler onPopup]					{get{if(onClick != null) Click+=onClick;if(onPopup != null) Popup+=onPopup;return this;}}
		public MenuItemWithImage this[EventHandler onClick, EventHandler onPopup, EventHandler onSelect]	{get{if(onClick != null) Click+=onClick;if(onPopup != null) Popup+=onPopup;if(onSelect != null) Select+=onSelect;return this;}}

		public MenuItemWithImage this[Shortcut shortcut]										{get{this.Shortcut = shortcut; return this;}}
		public MenuItemWithImage this[Shortcut shortcut, bool showShortcut]							{get{this.ShowShortcut = showShortcut; return this[shortcut];}}

		public MenuItemWithImage this[string imageList, int imageIndex]
		{
			get
			{
				// The name is appended straight to Workspace.ResourcesDirectory, and the file is
				// read as a horizontal strip of square images whose side equals the strip height.
				Bitmap image = new Bitmap(Workspace.ResourcesDirectory + imageList);
				// Image n starts at x = height × n; in a 16-pixel-high strip, index 3 is the
				// square at (48, 0, 16, 16).
				this.Image = image.Clone(
					new Rectangle(
					image.Height * imageIndex,
					0, 
					image.Height,
					image.Height),
					image.PixelFormat);
				return this;
			}
		}
		public MenuItemWithImage this[Image image]															{get{this.Image = image; return this;}}
		public MenuItemWithImage this[ImageList imageList, int imageIndex]									{get{this.Image = imageList.Images[imageIndex]; return this;}}
		/// <summary>
		/// Uses the same square-tile slicing as the string indexer, but on a bitmap already in
		/// memory.
		/// </summary>
		public MenuItemWithImage this[Bitmap imageList, int imageIndex]											{get{this.Image = imageList.Clone(new Rectangle(imageList.Height * imageIndex, 0, imageList.Height, imageList.Height), imageList.PixelFormat);return this;}}
		public MenuItemWithImage this[MenuMerge mergeType, int mergeOrder]										{get{this.MergeType = mergeType; this.MergeOrder = mergeOrder; return this;}}

		#endregion // Indexers

		#region MenuItem API

		/// <summary>
		/// Shared by all instances and read on every OnDrawItem call, so changing it switches how
		/// every item is drawn.
		/// </summary>
		public static MenuItemStyle Style = MenuItemStyle.OfficeXP2003;

		/// <summary>
		/// Paint order matters: the background or selection comes first, then the check box, then
		/// the text, and the picture last so an image sits on top of its box. Selected items skip
		/// the plain background and gradient picture area, and DrawSelectionRect paints only for
		/// enabled items.
		/// </summary>
		public void DrawMenuItem( DrawItemEventArgs e, MenuItem mi )
		{
		  //draws the selection rectangle
		  if( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
			DrawSelectionRect( e, mi );
		  else
		  {
			//fills in the rest of the backgroud
			e.Graphics.FillRectangle( new SolidBrush( Globals.MenuBgColor ), e.Bounds );

			DrawPictureArea( e, mi );
		  }

		  //if the menu item is checked then draw the check box
		  //around the image of the item.
		  if( ( e.State & DrawItemState.Checked ) == DrawItemState.Checked )
			DrawCheckBox( e, mi );


		  //draw the text
		  DrawMenuText( e, mi );
		  DrawItemPicture( e, mi );
		}

		private void DrawMenuText( DrawItemEventArgs e, MenuItem mi )
		{
		  Brush bName = new SolidBrush( Globals.TextColor );

		  if( mi.Text == "-" )
		  {
			e.Graphics.DrawLine(
			  new Pen( Globals.MenuLightColor ),
			  e.Bounds.X + Globals.PIC_AREA_SIZE + 3, e.Bounds.Y + 2,
			  e.Bounds.Width, e.Bounds.Y + 2 );
			return;
		  }


		  //Allow the numbers to float vertically
		  StringFormat strFmt = new StringFormat();
		  // Text is centered vertically in a rectangle that starts at PIC_AREA_SIZE + 2 measured
		  // from zero, not from e.Bounds.X. Every ampersand is stripped first, so "&File" draws as
		  // "File".
		  strFmt.LineAlignment = StringAlignment.Center;

		  //calculate the text bounding rectangle
		  RectangleF rectF = new System.Drawing.Rectangle(
			Globals.PIC_AREA_SIZE + 2, 
			e.Bounds.Y,
			e.Bounds.Width, 
			e.Bounds.Height);

		  //remove ampersand from text
		  string sMenuName = mi.Text.Replace( "&", "" );

		  //draws the text of the menu item
		  if( mi.Enabled ) 
		  {
			bName = new SolidBrush( Globals.TextColor );
			e.Graphics.DrawString( 
			  sMenuName,
			  Globals.menuFont,
			  bName,
			  rectF,
			  strFmt );	
		  }
		  else
		  {
			bName = new SolidBrush( Globals.TextDisabledColor );
			e.Graphics.DrawString( 
			  sMenuName,
			  Globals.menuFont,
			  bName,
			  rectF,
			  strFmt );	
		  }

		  //Draw short cut text on right hand side
		  DrawShortCutText( e, mi );

		}

		//
		///Draws the shortcut text on the right of the menu item.
		//
		private void DrawShortCutText( DrawItemEventArgs e, MenuItem mi )
		{		

		  if( mi.Shortcut != Shortcut.None && mi.ShowShortcut )
		  {
			// Here the shortcut text is the enum's ToString form, not the converter text used by
			// the classic renderer; its box's right edge lies at e.Bounds.Width - PIC_AREA_SIZE +
			// 5.
			SizeF sizShortCut = e.Graphics.MeasureString( mi.Shortcut.ToString(), Globals.menuFont );

			//bounds rectangle for shortcut text
			Rectangle boundRect = new Rectangle( 
			  e.Bounds.Width - Convert.ToInt32( sizShortCut.Width ) - Globals.PIC_AREA_SIZE,
			  e.Bounds.Y,
			  Convert.ToInt32( sizShortCut.Width ) + 5,
			  e.Bounds.Height );

			//make text right to lef
			StringFormat strFmt = new StringFormat();
			// With right-to-left direction the default near alignment is the right side, so the
			// text sits against the box's right edge.
			strFmt.FormatFlags = StringFormatFlags.DirectionRightToLeft;


			//allows the text to float vertically
			strFmt.LineAlignment = StringAlignment.Center;


			//draw text
			if( mi.Enabled )
			  e.Graphics.DrawString( 
				mi.Shortcut.ToString(), 
				Globals.menuFont,
				new SolidBrush( Globals.TextColor ),
				boundRect,
				strFmt );
			else
			  e.Graphics.DrawString( 
				mi.Shortcut.ToString(), 
				Globals.menuFont,
				new SolidBrush( Globals.TextDisabledColor ),
				boundRect,
				strFmt );
		  }

		}

		//
		///Draw the left hand side picture area
		//
		private void DrawPictureArea( DrawItemEventArgs e, MenuItem mi )
		{
		  // Starts one pixel left of the bounds and spans PIC_AREA_SIZE, filled with a 180-degree
		  // gradient between the two Globals colors.
		  Rectangle picAreaRect = new Rectangle( 
			e.Bounds.X - 1,
			e.Bounds.Y, 
			Globals.PIC_AREA_SIZE, 
			e.Bounds.Height );
		  Brush picAreaBrush = 
			new LinearGradientBrush( picAreaRect, Globals.MenuDarkColor2,
										   Globals.MenuLightColor2,
										   180F,
										   false );
		  e.Graphics.FillRectangle( picAreaBrush, picAreaRect );

		}


		//
		///Draw the picture of the item on the left hand side
		//
		private void DrawItemPicture( DrawItemEventArgs e, MenuItem mi )
		{		
		  // Draws this item's own Image; the mi argument is consulted only for Enabled.
		  if( Image != null )
		  {

			  // Caps the drawn size at 16 × 16, while smaller images keep their size.
			  int iwidth = Image.Width > 16 ? 16 : Image.Width;
			  int iheight = Image.Height > 16 ? 16 : Image.Height;

			int x = e.Bounds.X + 2;
			int y = e.Bounds.Y+ (e.Bounds.Height - iheight) / 2;

			Rectangle imgRc = new System.Drawing.Rectangle(
			  x,
			  y,
			  iwidth,
			  iheight );

			if( mi.Enabled )
			  e.Graphics.DrawImage( Image, x, y, iwidth, iheight );
			else
			{	
			  // Disabled images keep their colors and have alpha multiplied by 1.3. The source
			  // rectangle takes the top-left iwidth × iheight pixels, whereas the enabled branch
			  // scales the whole image into that size.
			  ColorMatrix matrix = new ColorMatrix();
			  matrix.Matrix00 = 1F;
			  matrix.Matrix11 = 1F;
			  matrix.Matrix22 = 1F;
			  matrix.Matrix33 = 1.3F;			//alpha blend
			  matrix.Matrix44 = 1F;
			  ImageAttributes imageAttributes = new ImageAttributes();
			  imageAttributes.SetColorMatrix( matrix );

			  e.Graphics.DrawImage( 
				Image, 
				imgRc,
				0, 0, iwidth, iheight,
				GraphicsUnit.Pixel,
				imageAttributes );
			}
		  }
		}


		//
		///Draw the appropriate graphics when the item is selected.
		//
		private void DrawSelectionRect( DrawItemEventArgs e, MenuItem mi )
		{
		  if( mi.Enabled )
		  {
			//fillrectangle
			e.Graphics.FillRectangle( new SolidBrush( Globals.SelectionColor ), e.Bounds );

			//draw border
			//find bounds of border rectangle
			e.Graphics.DrawRectangle( 
			  new Pen( Globals.MenuDarkColor ),
			  e.Bounds.X, 
			  e.Bounds.Y, 
			  e.Bounds.Width - 1, 
			  e.Bounds.Height - 1	);
		  }
		}


		//
		///Draws the checkbox area with the checkmark that appears
		///when a menu is checked
		//
		private void DrawCheckBox( DrawItemEventArgs e, MenuItem mi )
		{
		  // The box is 5 pixels smaller than the picture area, vertically centered, and one pixel
		  // in from the left.
		  int picAreaLen = Globals.PIC_AREA_SIZE - 5;

		  // Smoothing stays set on e.Graphics, so the text and picture drawn after this call are
		  // antialiased too.
		  e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

		  Rectangle chkRect = new Rectangle( 
			e.Bounds.X + 1,
			e.Bounds.Y + ( e.Bounds.Height - picAreaLen ) / 2,
			picAreaLen,
			picAreaLen );


		  Pen bluePn = new Pen( Color.Black, 1.7F );	

		  //fill large / small check box
		  if( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
			e.Graphics.FillRectangle( new SolidBrush( Globals.DarkCheckBoxColor ), chkRect );
		  else
			e.Graphics.FillRectangle( new SolidBrush( Globals.CheckBoxColor ), chkRect );


		  e.Graphics.DrawRectangle( new Pen( Globals.MenuDarkColor ), chkRect );


		  //draw check mark
		  if( Image == null )
		  {
			// The two-stroke mark is drawn only when there is no image, using fixed offsets from
			// the item's corner rather than from the box size.
			e.Graphics.DrawLine( 
			  bluePn, 
			  e.Bounds.X + 7, e.Bounds.Y + 10,
			  e.Bounds.X + 10, e.Bounds.Y + 14	);

			e.Graphics.DrawLine( 
			  bluePn, 
			  e.Bounds.X + 10, e.Bounds.Y + 14,
			  e.Bounds.X + 15, e.Bounds.Y + 9	);
		  }
		}

		#endregion
	} // MenuItemWithImage
}
