using System;
using WindowsUtilities;

namespace Rebar
{
	/// <summary>
	/// Event handler for native Rebar events. Used to send low level
	/// notifications back up the chain.
	/// </summary>
	internal delegate void NativeRebarEventHandler(System.Object sender, NativeRebarEventArgs e);
	/// <summary>
	/// Gripper settings map onto values 0 to 2, so their order must not change.
	/// </summary>
	public enum GripperSettings
	{
		Always	= 0,
		Auto	= 1,
		Never	= 2
	}
}
