namespace melretix.Windows.Forms
{
	/// <summary>
	/// A user interface object (menu item, tool bar button) attached to a UserCommand, which pushes
	/// its enabled, checked and visible state to it.
	/// </summary>
	public interface IUserCommandUserInterface
	{
		bool Enabled { get; set; }
		bool Checked { get; set; }
		bool Visible { get; set; }
	}
}
