/*
 * Maps priority names to numeric levels, ignoring case under the invariant culture. "high" gives
 * 0, "medium" gives 1, and any other text, including an empty string, gives 2; null throws.
 */
using System;

namespace melretix.Threading.Collections
{
	/// <summary>
	/// Priority converter for string type.
	/// </summary>
	internal class StringPriorityConverter: IPriorityConverter<string>
	{
		#region IPriorityConverter<string> Members

		int IPriorityConverter<string>.Convert(string priority)
		{
			if (priority == null)
			{
				throw new ArgumentNullException("Priority value should be set", 
												"priority");
			}
			switch (priority.ToLower(System.Globalization.CultureInfo.InvariantCulture))
			{
				case "high":
					return 0;
				case "medium":
					return 1;
				default:
					return 2;
			}
		}

		int IPriorityConverter<string>.PriorityCount
		{
			get
			{
				// Matches the three levels, 0 to 2, that Convert can return.
				return 3;
			}
		}

		#endregion
	}
}
