/*
 * Cross-reference section whose record comes from the stream dictionary of its root stream instead
 * of the stored record. SetRoot must be called before GetRecord, and values passed to SetRecord
 * are not returned here.
 */
using ObjectTree;
using PdfEncodedStreams;
using Runtime;
using XrefSections;

namespace Trailers
{
    internal class Trailer : XrefSection
    {
        private PdfEncodedStream _root;

        [System.Runtime.CompilerServices.SpecialName]  // Property Get
        public PdfEncodedStream GetRoot() => _root;

        [System.Runtime.CompilerServices.SpecialName]  // Property Let
        public void SetRoot(PdfEncodedStream root) { _root = root; }

        [System.Runtime.CompilerServices.SpecialName]  // Property Get
        public override TreeNode GetRecord() =>
            GetRoot().GetStreamDictionary();

        public Trailer() { StartupController.Initialize(); }
    }
}
