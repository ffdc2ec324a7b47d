/*
 * Exception that records, in a public field, the bar index where data ran short.
 */
using System;

namespace talmeZa.Data
{
    public class NotEnoughDataException : ApplicationException
    {
        public int BarIndex;
        public NotEnoughDataException(int barIndex, string message)
            : base(message)
        {
            BarIndex = barIndex;
        }
    }
}
