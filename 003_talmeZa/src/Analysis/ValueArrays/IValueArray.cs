namespace talmeZa.Analysis.ValueArrays
{
	/// <summary>
	/// A value array whose content can be saved and put back: MakeRestoreCopy saves it,
	/// TryRestoreFromCopy copies the saved values back and keeps the copy, TryShallowRestoreFromCopy
	/// takes the copy itself back and drops it. Both return false when nothing is saved.
	/// </summary>
	public interface IValueArray
	{
		void MakeRestoreCopy();
		void ClearRestoreCopy();
		bool TryRestoreFromCopy();
		bool TryShallowRestoreFromCopy();
		IValueArray Clone();
	}
}
