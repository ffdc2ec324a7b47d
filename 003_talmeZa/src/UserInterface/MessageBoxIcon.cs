namespace talmeZa.UserInterface
{
	/// <summary>
	/// Specifies what icon to display in a message box
	/// </summary>
	public enum MessageBoxIcon
	{
		/// <summary>
		/// No icon is displayed
		/// </summary>
		None            =  0,			// No icon is displayed

		/// <summary>
		/// Same as Stop
		/// </summary>
		Hand            = 16,       // "Stop" or "Error" icon is displayed
		/// <summary>
		/// Same as Hand
		/// </summary>
		Stop            = 16,       // "Stop" or "Error" icon is displayed
		/// <summary>
		/// Same as Stop
		/// </summary>
		Error           = 16,      // "Stop" or "Error" icon is displayed

		/// <summary>
		/// The icon values are multiples of 16.
		/// </summary>
		Question        = 32,			// "Question" icon is displayed

		/// <summary>
		/// Same as Warning
		/// </summary>
		Exclamation		= 48,       // "Warning" icon is displayed
		/// <summary>
		/// Exclamation and Warning both have the value 48.
		/// </summary>
		Warning         = 48,       // "Warning" icon is displayed

		/// <summary>
		/// Same as Information
		/// </summary>
		Asterisk        = 64,      // "Information" icon is displayed

		/// <summary>
		/// Asterisk and Information both have the value 64.
		/// </summary>
		Information		= 64,		// "Information" icon is displayed
	}
}
