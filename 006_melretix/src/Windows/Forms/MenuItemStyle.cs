namespace melretix.Windows.Forms
{
	/// <summary>
	/// How MenuItemWithImage draws its items: with the system look, or in its own Office XP/2003
	/// look (DrawMenuItem).
	/// </summary>
	public enum MenuItemStyle
	{
		Classic,
		OfficeXP2003
	}
}
