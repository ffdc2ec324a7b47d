namespace melretix.Collections
{
	/// <summary>
	/// Handles the Inserting/Inserted, Removing/Removed and Setting/Set events of the list collections.
	/// </summary>
	public delegate void CollectionModidicationEventHandler(object sender, CollectionModidicationEventArgs ea);

	/// <summary>
	/// Handles the Clearing/Cleared events of the list collections.
	/// </summary>
	public delegate void CollectionClearEventHandler(object sender, CollectionClearEventArgs ea);
}
