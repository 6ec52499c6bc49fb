/*
 * Resolves an entry stored inside a container stream. The segment index and the generation form a
 * 64-bit key into the reference table. The target node must be keyed. A cached page reader built
 * on that node then reads the entry at the slot index.
 */
using System;
using System.Security.Cryptography;

namespace PageLocators {
    internal class PageLocator : EntryBases.EntryBase {
        private int segmentIndex;
        private int slotIndex;

        public PageLocator(int a, int b) {
            Runtime.StartupController.Initialize();
            SetSegmentIndex(a);
            SetSlotIndex(b);
            // Generation starts at 0, so a locator built here looks up keys whose low 32 bits are
            // zero.
            SetGeneration(0);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int GetSegmentIndex() {
            return segmentIndex;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetSegmentIndex(int a) {
            segmentIndex = a;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int GetSlotIndex() {
            return slotIndex;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetSlotIndex(int a) {
            slotIndex = a;
        }

        public override Tree.Core.TreeNode GetObject() {
            // Key layout: segment index in the high 32 bits, generation in the low 32 bits. For
            // example, segment 5 with generation 0 gives 21474836480.
            ulong num = (ulong)GetSegmentIndex() << 32;
            num += (uint)GetGeneration();
            Tree.Core.TreeNode node = GetDictionary().ReferenceTable.GetReference(num).GetTarget();
            if (!node.IsKeyed()) {
                throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357343202));
            }
            // The keyed node is cast to PdfEncodedStream, so a keyed node of another type fails
            // here with InvalidCastException.
            PageCaching.CachedPageReader pageReader = PageCaching.CachedPageReader.GetOrCreate((PdfEncodedStreams.PdfEncodedStream)node, GetDictionary().ReferenceTable);
            Tree.Core.TreeNode result = pageReader.ReadPage(GetSlotIndex());
            return result;
        }
    }
}
