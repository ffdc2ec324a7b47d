namespace talmeZa.Data.Collections
{
	/// <summary>
	/// Supported data for CSV data file bars, see sample CSV file MarketData.csv in Data folder of the project
	/// </summary>
	public enum BarDataType 
	{
		/// <summary>
		/// Data type is null
		/// </summary>
		None			= -2,
		/// <summary>
		/// Data for a column need to skipped
		/// </summary>
		Skipped			= -1,
		/// <summary>
		/// Bar Open price
		/// </summary>
		Open			=  0,
		/// <summary>
		/// Bar High price
		/// </summary>
		High			=  1,
		/// <summary>
		/// Bar Low price
		/// </summary>
		Low				=  2,
		/// <summary>
		/// Bar Close price. If Bar High does not equal to Open price and Open price does not equal to Close price then Bar type is Line i.e.
		/// Open = High = Low
		/// </summary>
		Close			=  3,
		/// <summary>
		/// Bar Open Interest value
		/// </summary>
		OpenInterest	=  4,
		/// <summary>
		/// Bar Volume value
		/// </summary>
		Volume			=  5,
		/// <summary>
		/// Bar full start DateTime "DD/MM/YYYY HH:MM:SS AM" default on windows is short date format + time format. You can enter the data
		/// in any format you want as long as date related numbers are in the same order as the format you enter them
		/// </summary>
		StartDateTime	=  6,
		/// <summary>
		/// Bar start Date "DD/MM/YYYY" default on windows is short date format. You can enter the data
		/// in any format you want as long as date related numbers are in the same order as the format you enter them
		/// </summary>
		StartDate		=  7,
		/// <summary>
		/// Bar start Time "HH:MM:SS AM" default on windows is time format. You can enter the data
		/// in any format you want as long as time related numbers are in the same order as the format you enter them
		/// </summary>
		StartTime		=  8,
		/// <summary>
		/// Bar full start DateTime "DD/MM/YYYY HH:MM:SS AM" default on windows is short date format + time format. You can enter the data
		/// in any format you want as long as date related numbers are in the same order as the format you enter them
		/// </summary>
		DateTime		= 9,
		/// <summary>
		/// Bar start Date "DD/MM/YYYY" default on windows is short date format. You can enter the data
		/// in any format you want as long as date related numbers are in the same order as the format you enter them
		/// </summary>
		Date			= 10,
		/// <summary>
		/// Bar start Time "HH:MM:SS AM" default on windows is time format. You can enter the data
		/// in any format you want as long as time related numbers are in the same order as the format you enter them
		/// </summary>
		Time			= 11,
		/// <summary>
		/// ONLY for objects inheriting  when <see cref="BarCollection.Split"/> or <see cref="BarCollection.Append"/> re called
		/// </summary>
		Symbol			= 12,
		/// <summary>
		/// Not used yet
		/// </summary>
		SymbolRoot		= 13,		
	}	
}
