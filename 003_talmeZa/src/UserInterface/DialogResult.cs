namespace talmeZa.UserInterface
{
	/// <summary>
	/// Result of a message box; MessageBox casts the Windows Forms result to it, so the values
	/// match System.Windows.Forms.DialogResult.
	/// </summary>
	public enum DialogResult
	{
		None = 0,
		OK = 1,
		Cancel = 2,
		Abort = 3,
		Retry = 4,
		Ignore = 5,
		Yes = 6,
		No = 7
	}
}
