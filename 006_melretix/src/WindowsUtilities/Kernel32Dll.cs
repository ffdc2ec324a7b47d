/*
 * P/Invoke declarations for FormatMessage and GetLastError in Kernel32.
 * SuppressUnmanagedCodeSecurity makes the runtime skip its stack walk for unmanaged-code
 * permission when these are called.
 */
using System;
using System.Runtime.InteropServices;

namespace WindowsUtilities
{
	[System.Security.SuppressUnmanagedCodeSecurity]
	[CLSCompliant(false)]
	public class Kernel32Dll
	{
		[DllImport("Kernel32.Dll", EntryPoint="FormatMessage" )]
		public static extern uint FormatMessage( uint dwFlags, IntPtr lpSource, uint dwMessageId, uint dwLanguageId, System.Text.StringBuilder lpBuffer, uint nSize, IntPtr Arguments);

		[DllImport("Kernel32.Dll", EntryPoint="GetLastError" )]
		public static extern uint GetLastError();
	}
}
