using System;

namespace ArchiveExceptions
{
    /// 
    /// Exception
    /// 
    internal class ArchiveException : Exception
    {
        /// 
        /// Constructor
        /// 
        public ArchiveException()
        {
        }

        /// 
        /// Constructor
        /// 
        /// Message.
        public ArchiveException(string message)
            : base(message)
        {
        }

        /// 
        /// Constructor
        /// 
        /// Message.
        /// Exception.
        public ArchiveException(string message, Exception t)
            : base(message, t)
        {
        }
    }
}
