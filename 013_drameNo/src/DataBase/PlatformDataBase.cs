using System;
using System.IO;
using System.Collections.Generic;

using melretix.Application;

namespace drameNo.DataBase
{
	/// <summary>
	/// The program's data base: a folder under the user's data folder. It keeps the list of local
	/// instruments ("Instruments.txt", one symbol a line); an instrument's local id is its line
	/// number, counted from 0.
	/// </summary>
	public class PlatformDataBase
	{
		private static readonly object _lock = new object();

		private PlatformDataBase()
		{
		}

		public static string Folder
		{
			get { return ApplicationConfiguration.CurrentVersionBaseDirectory + "Data Base\\"; }
		}

		public static void Initialize()
		{
			Directory.CreateDirectory(Folder);
		}

		/// <summary>
		/// The local id of the instrument with this symbol (case ignored); a symbol not yet listed
		/// is added.
		/// </summary>
		public static int GetInstrumentID(string symbol)
		{
			string file = Folder + "Instruments.txt";
			lock (_lock)
			{
				List<string> symbols = new List<string>(File.Exists(file) ? File.ReadAllLines(file) : new string[0]);
				int id = symbols.FindIndex(s => String.Compare(s, symbol, true) == 0);
				if (id < 0)
				{
					Directory.CreateDirectory(Folder);
					File.AppendAllText(file, symbol + "\n");
					id = symbols.Count;
				}
				return id;
			}
		}
	}
}
