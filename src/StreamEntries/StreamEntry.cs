/*
 * Cross-reference entry that reaches its object by position. GetObject skips by the stored offset
 * in the reader set through SetDictionary, then reads a typed object there. That reader must be
 * set before GetObject is called.
 */
using EntryBases;
using Runtime;
using Tree.Core;

namespace StreamEntries
{
    internal class StreamEntry : EntryBase
    {
        private long _offset;

        /// <summary>
        /// The int offset is widened to long for storage.
        /// </summary>
        public StreamEntry(int offset, int generation)
        {
            StartupController.Initialize();
            SetOffset(offset);
            SetGeneration(generation);
        }

        [System.Runtime.CompilerServices.SpecialName]  // Property Get
        public long GetOffset() => _offset;

        [System.Runtime.CompilerServices.SpecialName]  // Property Let
        private void SetOffset(long offset) { _offset = offset; }

        public override TreeNode GetObject()
        {
            GetDictionary().SkipBytes(GetOffset());
            return GetDictionary().ReadTypedObject();
        }
    }
}
