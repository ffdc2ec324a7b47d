/*
 * Reserves a fixed-size strip along one edge of a chart's drawing area and draws nothing in it.
 * AdjustLayout takes the strip from the edge chosen by dock_style, records it as
 * ComponentRectangle and shrinks the caller's rectangle so later components lay out in what
 * remains. The strip size is kept through custom serialization.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using melretix.Serialization;

namespace melretix.Drawing.Charts.Components {

  [CustomSerializable( "{C21958F7-FD97-43fc-A040-3B7BF33E3557}" )]
  public class DockedEmptyRectangle : DockedComponent, ICustomSerializable {
    private int rect_size;

    public DockedEmptyRectangle( DockStyle dockStyle, int rectangleSize )
      : base( dockStyle ) {
      this.rect_size = rectangleSize;
    }

    /// <summary>
    /// Each case cuts rect_size from one side. For example, Left with drawRect (0,0,100,50) and
    /// rect_size 10 gives ComponentRectangle (0,0,10,50) and leaves drawRect (10,0,90,50). Any
    /// other dock style gets an empty rectangle, drawRect is left unchanged, and a trace assertion
    /// fails.
    /// </summary>
    public override void AdjustLayout( ref Rectangle drawRect ) {
      switch( dock_style ) {
        case DockStyle.Left:
          ComponentRectangle = new Rectangle( drawRect.Left, drawRect.Top, rect_size, drawRect.Height );
          drawRect = new Rectangle( drawRect.Left + rect_size, drawRect.Top, drawRect.Width - rect_size, drawRect.Height );
          break;
        case DockStyle.Right:
          ComponentRectangle = new Rectangle( drawRect.Right - rect_size + 1, drawRect.Top, rect_size, drawRect.Height );
          drawRect = new Rectangle( drawRect.Left, drawRect.Top, drawRect.Width - rect_size, drawRect.Height );
          break;
        case DockStyle.Top:
          ComponentRectangle = new Rectangle( drawRect.Left, drawRect.Top, drawRect.Width, rect_size );
          drawRect = new Rectangle( drawRect.Left, drawRect.Top + rect_size, drawRect.Width, drawRect.Height - rect_size );
          break;
        case DockStyle.Bottom:
          ComponentRectangle = new Rectangle( drawRect.Left, drawRect.Bottom - rect_size + 1, drawRect.Width, rect_size );
          drawRect = new Rectangle( drawRect.Left, drawRect.Top, drawRect.Width, drawRect.Height - rect_size );
          break;
        default:
          ComponentRectangle = new Rectangle( 0, 0, 0, 0 );
          Trace.Assert( false, "Wrong dock style!" );
          break;
      }
    }

    public DockedEmptyRectangle( Serializer serializer )
      : base( serializer ) {
    }

    /// <summary>
    /// The element name wraps the base data, and the value DataElement returns is assigned back to
    /// rect_size.
    /// </summary>
    public override void Serialize( Serializer serializer ) {
      serializer.StartElement( "DockedEmptyRectangle" );
      base.Serialize( serializer );
      rect_size = serializer.DataElement( "RectangleSize", rect_size );
      serializer.EndElement();
    }

    public int RectSize {
      get { return rect_size; }
      set { rect_size = value; }
    }
  }
}
