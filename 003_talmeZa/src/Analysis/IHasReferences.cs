using melretix.Compilation.References.Collections;

namespace talmeZa.Analysis
{
	/// <summary>
	/// A technique compiled against assembly references, which can tell whether one of them was
	/// not found.
	/// </summary>
	public interface IHasReferences
	{
		bool HasInvalidReferences();
		ReferenceCollection GetReferences();
	}
}
