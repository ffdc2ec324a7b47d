/*
 * Exception derived from ApplicationException whose only constructor takes a message.
 */
using System;

namespace melretix.Compilation.References
{
    public class WrongReferenceException : ApplicationException
    {
        public WrongReferenceException(string message)
            : base(message)
        {
        }
    }
}
