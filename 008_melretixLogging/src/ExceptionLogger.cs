/*
 * Appends a crash report for an exception and its whole chain of inner exceptions to crash.log in
 * the current version's base directory, then optionally shows an error dialog; callers reach it
 * through the shared Default instance.
 */
using System;
using System.Windows.Forms;
using System.IO;

using melretix.Application;

namespace melretix.Logging
{
	public class ExceptionLogger
	{
		/// <summary>
		/// Being protected, outside code uses Default or a subclass.
		/// </summary>
		protected ExceptionLogger()
		{ }

		private void WriteExceptionToLog(Exception e, bool hidden)
		{
			// Plain concatenation, so the base directory must already end with a separator.
			string filename = ApplicationConfiguration.CurrentVersionBaseDirectory + "crash.log";
			// Append mode adds each report after earlier ones and creates the file if missing.
			using (StreamWriter str = new StreamWriter(filename, true))
			{
				str.WriteLine("Crash log for " + AppDomain.CurrentDomain.FriendlyName);
				str.WriteLine("Time of crash: " + DateTime.Now.ToString());
				str.WriteLine();
				bool first = true;
				while (e != null)
				{
					// An exception with one inner exception writes "Exception details:" then a
					// blank line and "Inner Exception details:".
					if (!first)
					{
						str.WriteLine();
						str.Write("Inner ");
					}
					str.WriteLine("Exception details:");
					str.WriteLine(e.ToString());
					e = e.InnerException;
					first = false;
				}
				str.WriteLine("------------------------------------------------------------------------------");
			}

			// Show a user-friendly dialog box
			if (!hidden)
			{
				// The writer is already disposed here, so the log is written before the dialog
				// blocks.
				MessageBox.Show(
					"There was an unhandled error.\n\nTry to save your changes and close application.\n\nRefer to '" + filename + "' for more information.",
					"Unhandled Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		#region Public interface

		public static ExceptionLogger Default = new ExceptionLogger();

		public void OnException(Exception e)
		{
			// This overload passes hidden as true, so no dialog appears.
			this.WriteExceptionToLog(e, true);
		}

		public void OnException(Exception e, bool hidden)
		{
			this.WriteExceptionToLog(e, hidden);
		}

		#endregion
	}
}
