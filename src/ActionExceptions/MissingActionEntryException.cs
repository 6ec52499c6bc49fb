using System;

namespace ActionExceptions
{
    /// <summary>
    /// Thrown when an action lacks an entry it must have, such as a GoTo action without a
    /// destination; the second text names the entry.
    /// </summary>
    internal class MissingActionEntryException : ArgumentException
    {
        public MissingActionEntryException(string message, string paramName)
            : base(message, paramName)
        {
        }
    }
}
