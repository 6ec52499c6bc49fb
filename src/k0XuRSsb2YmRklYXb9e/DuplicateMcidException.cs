using System;
using System.Globalization;

namespace k0XuRSsb2YmRklYXb9e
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
