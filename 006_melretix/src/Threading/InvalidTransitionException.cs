/*
 * Reports that an object cannot move from one state to another.
 */
using System;
using System.Globalization;

namespace melretix.Threading
{
    [Serializable]
    public class InvalidTransitionException : Exception
    {
        public InvalidTransitionException() : base() { }
        public InvalidTransitionException(object obj, object currentState, object nextState) : this(obj, currentState, nextState, null) { }
        /// <summary>
        /// Formats with the invariant culture, so an object "door" moving from Open to Closed reads
        /// "Can not transition 'door' from state Open to Closed."
        /// </summary>
        public InvalidTransitionException(object obj, object currentState, object nextState, Exception innerException) : base(string.Format(CultureInfo.InvariantCulture, "Can not transition '{0}' from state {1} to {2}.", new object[] { obj, currentState, nextState }), innerException) { }
        /// <summary>
        /// Used when the exception is deserialized.
        /// </summary>
        protected InvalidTransitionException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
