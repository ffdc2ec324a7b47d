using System.Drawing;

namespace melretix.Drawing.Charts.Components
{
	/// <summary>
	/// A chart part the user can select; a selected one shows grips.
	/// </summary>
	public interface ISelectable
	{
		bool IsSelected { get; }
		void Select();
		void Deselect();
		void DrawSelectionGrips(Graphics g);
	}
}
