/*
 * Declares one call that hands a melretix Serializer to a drawing tool for its edit grips.
 */
using melretix.Serialization;

namespace talmeZa.Analysis.DrawingTools
{
  public interface IDrawingToolModifier
  {
	  void SerializeEditGrips( Serializer serializer );
  }
}
