using System;

namespace Rebar
{
	/// <summary>
	/// A notification the native rebar sends, passed up to the rebar control.
	/// </summary>
	public class NativeRebarEventArgs : EventArgs
	{
	}
}
