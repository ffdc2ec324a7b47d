using System;

namespace talmeZa.Data
{
    /// <summary>
    /// Thrown by a technique that needs the given number of further data points before it can
    /// compute a value.
    /// </summary>
    public class MissingDataException : ApplicationException
    {
        public MissingDataException(int missingDataNumber)
            : base(string.Format("{0} more data points are needed to calculate", missingDataNumber))
        {
        }
    }
}
