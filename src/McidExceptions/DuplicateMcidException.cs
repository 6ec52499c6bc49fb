using System;
using System.Globalization;

namespace McidExceptions
{
    /// <summary>
    /// Thrown when a marked-content ID is registered twice in one content stream.
    /// </summary>
    internal class DuplicateMcidException : Exception
    {
        public DuplicateMcidException(int mcid) : base(mcid.ToString(CultureInfo.InvariantCulture))
        {
        }
    }
}
