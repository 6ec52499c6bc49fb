namespace Descriptors
{
    /// 
    /// Table directory entry.
    /// 
    internal class EntryDescriptor
    {
        /// 
        /// Tag.
        ///
        public readonly uint Tag;
        /// 
        /// Check sum.
        ///
        public readonly uint Checksum;
        /// 
        /// Offset.
        ///
        public readonly uint Offset;
        /// 
        /// Length.
        ///
        public readonly uint Size;

        /// 
        /// Constructor.
        /// 
        /// The tag.
        /// The check sum.
        /// The offset.
        /// The length.
        public EntryDescriptor(uint tag, uint checkSum, uint offset, uint length)
        {
            // The fields are readonly, so a recomputed record is always a new instance rather than
            // an update in place.
            Tag = tag;
            Checksum = checkSum;
            Offset = offset;
            Size = length;
        }
    }
}
