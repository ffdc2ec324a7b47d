namespace talmeZa.Analysis.Functions
{
	public class HelperFunctions
	{
		/// <summary>
		/// Computes the minimum value from the set of values passed to the function
		/// </summary>
		/// <param name="list">A list of real values</param>
		/// <returns>minimum of list[0], list[1], ..., list[list.Length - 1]</returns>
		public static double MinList(params double[] list)
		{
			// Starting at double.MaxValue means an empty argument list returns double.MaxValue
			// rather than throwing.
			double result = double.MaxValue;

			for (int i = 0; i < list.Length; i++)
			{
				if (list[i] < result)
					result = list[i];
			}

			return result;
		}
	}
}
