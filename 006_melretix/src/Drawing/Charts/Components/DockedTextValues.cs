/*
 * Draws a list of coloured text values one after another along a docked strip, from the left of
 * the context's draw rectangle, and ends the line with "..." when the next value would not fit.
 * Drawing takes one of two paths. When Fast is set it goes through a GdiGraphics wrapper with a
 * cached GDI font handle. Otherwise it uses GDI+ Graphics.DrawString with a per-value or default
 * brush. Changing the font, the default colour or Fast only raises a flag, and the cached objects
 * are rebuilt on the next Draw.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System;

namespace melretix.Drawing.Charts.Components {
  using melretix.Serialization;
  using Collections;

  [CustomSerializable( "{0EE0477D-BD57-438b-BC56-A0AAD63E84BA}" )]
  public class DockedTextValues : DockedEmptyRectangle, ICustomSerializable {
    /// <summary>
    /// Starts true, so the first Draw builds the cached objects.
    /// </summary>
    private bool _recache_gdi_objects = true;

    private GdiHandle gdi_text_font;
    private Brush default_text_brush;
    private GdiHandle gdi_back_brush;
    private Font _text_font;
    private Color _default_text_color;
    /// <summary>
    /// Goes through the property setters, so the defaults (Arial 12, black) also raise the recache
    /// flag.
    /// </summary>
    private void create_properties( string name ) {
      TextFont = new Font( "Arial", 12 );
      DefaultTextColor = Color.Black;
      Name = name;
    }
    private void internal_construct( string name ) {
      create_properties( name );
    }


    public string Name;

    public ColorTextValueCollection TextValues = new ColorTextValueCollection();

    public DockedTextValues( string name, DockStyle dockStyle, int rectangleSize )
      : base( dockStyle, rectangleSize ) {
      internal_construct( name );
    }

    ~DockedTextValues() {
      delete_gdi_objects();
    }

    /// <summary>
    /// The default brush is always created. The GDI font and back brush exist only when a
    /// GdiGraphics is passed, which happens in fast mode. The back colour is read now, so later
    /// changes to it show only after a recache.
    /// </summary>
    private void cache_gdi_objects( GdiGraphics gdi ) {
      this.default_text_brush = new SolidBrush( DefaultTextColor );
      if( gdi != null ) {
        this.gdi_text_font = GdiGraphics.CreateFont( TextFont );
        this.gdi_back_brush = GdiGraphics.CreateSolidBrush( ComponentContext.BackColor );
      }
    }

    private void delete_gdi_objects() {
      if( default_text_brush != null ) {
        default_text_brush.Dispose();
        default_text_brush = null;
      }

      // The back brush is released inside the font check because cache_gdi_objects creates the two
      // together.
      if( gdi_text_font != null ) {
        gdi_text_font.Dispose();
        gdi_text_font = null;

        gdi_back_brush.Dispose();
        gdi_back_brush = null;
      }
    }

    public override void Draw( Graphics g ) {
      string ellipsis = "...";
      SizeF size_ellipsis;

      size_ellipsis = g.MeasureString( ellipsis, this.TextFont );

      // Text starts at the left of the context's DrawRect, not of ComponentRectangle.
      int left = ComponentContext.DrawRect.Left;
      // Centres the ellipsis height in the strip. With Height 30 and an ellipsis height of 14.6,
      // Floor(15.4) = 15 and 15 / 2 = 7, so text starts 7 pixels below the strip's top.
      int top = this.ComponentRectangle.Top + (int)Math.Floor( this.ComponentRectangle.Height - size_ellipsis.Height ) / 2;

      bool fast = Fast;
      GdiGraphics gdi = null;
      try {
        if( fast )
          gdi = new GdiGraphics( g );

        #region create new objects if required
        // Old objects are deleted before new ones are made, so handles from a previous font or
        // mode are released first.
        if( _recache_gdi_objects ) {
          delete_gdi_objects();
          cache_gdi_objects( gdi );
          _recache_gdi_objects = false;
        }
        #endregion

        #region new object selection
        if( fast ) {
          gdi.SelectObject( gdi_text_font );
        }
        #endregion

        Brush brush = null;
        // The first value is always drawn, even if it overflows. A later value is drawn whole if
        // it still leaves room for an ellipsis, or if it is the last one and fits without one.
        // Otherwise "..." is drawn if it fits, and drawing stops. For example, with Right 200,
        // left 150, a value width of 30 and an ellipsis width of 12: 192 < 200, so the value is
        // drawn and left becomes 180. A following width of 30 fails, so "..." is drawn at 180.
        for( int i = 0; i < this.TextValues.Count; i++ ) {
          ColorTextValue value = TextValues[i];

          // A null entry is skipped without moving left.
          if( value == null )
            continue;

          string text = value.Text;

          // The fast path colours text from value.Color. The GDI+ path uses value.Brush when set,
          // otherwise the cached default brush.
          if( fast )
            gdi.SetTextColor( value.Color );
          else
          {
            if( value.Brush != null ) // custom brush
              brush = value.Brush;
            else
              brush = default_text_brush;
          }

          if( fast ) {
            SizeF size = (SizeF)gdi.MeasureString( text );

            if( left + size.Width + size_ellipsis.Width < ComponentContext.DrawRect.Right || i == 0
              || ( i == TextValues.Count - 1 && left + size.Width < ComponentContext.DrawRect.Right ) ) {
              gdi.DrawString( text, left, top );
              left += (int)size.Width;
              continue;
            }
            // otherwise fit the ellipsis
            else if( left + size_ellipsis.Width < ComponentContext.DrawRect.Right ) {
              gdi.DrawString( ellipsis, left, top );
              break;
            }
            break;
          }
          else {
            // MeasureTrailingSpaces makes trailing spaces count toward the advance of left.
            SizeF size = g.MeasureString( text, this.TextFont, new PointF( 0, 0 ),
                                   new StringFormat( StringFormatFlags.MeasureTrailingSpaces ) );

            if( left + size.Width + size_ellipsis.Width < ComponentContext.DrawRect.Right || i == 0
              || ( i == TextValues.Count - 1 && left + size.Width < ComponentContext.DrawRect.Right ) ) {
              g.DrawString(
                    text,
                    TextFont,
                    brush,
                    left,
                    top );
              left += (int)size.Width;
            }
            // otherwise fit the ellipsis
            else if( left + size_ellipsis.Width < ComponentContext.DrawRect.Right ) {
              g.DrawString(
                    ellipsis,
                    TextFont,
                    brush,
                    left,
                    top
                  );
              break;
            } // otherwise stop drawing
            else
              break;
          }

        }
      }
      finally {
        // gdi is created only in fast mode, so it is disposed only then.
        if( fast )
          gdi.Dispose();
      }
    }

    public Font TextFont {
      get { return _text_font ; }
      set {
        _text_font = value;
        this._recache_gdi_objects = true;
      }
    }
    public Color DefaultTextColor {
      get { return _default_text_color; }
      set {
        _default_text_color = value;
        this._recache_gdi_objects = true;
      }
    }

    public DockedTextValues( Serializer serializer ) : base( serializer ) { }

    public override void Serialize( Serializer serializer ) {
      serializer.StartElement( "DockedTextValues" );
      base.Serialize( serializer );
      Name = serializer.DataElement( "Name", Name );
      // On load, the defaults are reset through create_properties before the font and colour are
      // read.
      if( serializer.Loading ) {
        create_properties( Name );
      }
      TextFont = serializer.DataElement<Font>( "TextFont", TextFont );
      DefaultTextColor = serializer.DataElement<Color>( "TextFont", DefaultTextColor );
      TextValues = serializer.DataElement<ColorTextValueCollection>( "TextValues", TextValues );
      serializer.EndElement();
    }

    public override bool Fast {
      get {
        return base.Fast;
      }
      // Switching mode forces a recache because only fast mode needs the GDI handles.
      set {
        base.Fast = value;
        this._recache_gdi_objects = true;
      }
    }
    public override bool NeedToEraseBackground { get { return true; } }
    public override bool DrawInSecondPass { get { return true; } }
  }
}
