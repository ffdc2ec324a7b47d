using melretix.Collections.Generic;

namespace melretix.Windows.Forms.Collections
{
	/// <summary>
	/// A list of user command tool bars whose changes (Inserted, Removed, Cleared, CollectionChanged)
	/// the tool bar managers follow.
	/// </summary>
	public class UserCommandToolBarCollection : GenericListCollectionBaseWithEvents<UserCommandToolBar>
	{
	}
}
