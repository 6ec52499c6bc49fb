using System;

namespace kSffxPA0bseUhkSPVTb
{
    /// <summary>
    /// Thrown when an action lacks an entry it must have, such as a GoTo action without a
    /// destination; the second text names the entry.
    /// </summary>
    internal class I8GT6FBzTrPimuL2FAQ : ArgumentException
    {
        public I8GT6FBzTrPimuL2FAQ(string message, string paramName)
            : base(message, paramName)
        {
        }
    }
}
