using System.Drawing;

namespace melretix.Drawing.Charts.Components.DrawingTools
{
	/// <summary>
	/// A chart part the user shapes by dragging its grips, as a drawing tool.
	/// </summary>
	public interface IEditable
	{
		bool IsEditing { get; }
		void BeginEdit();
		void EndEdit();
		int EditGripsCount { get; }
		int CreatedGripsCount { get; }
		void MoveGrip(int gripIndex, Point gripPoint, bool fixGrip);
		int GetGripIndexByPoint(Point point);
		PointF GetGripCoord(int gripIndex);
		bool GripsAreComplete { get; }
		string ToolTipText { get; }
	}
}
