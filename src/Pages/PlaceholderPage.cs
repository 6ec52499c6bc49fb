/*
 * Stands in for an entry that keeps a page number and a generation but has no content. GetObject
 * returns a new, empty BinaryLeaf on every call and uses neither stored value.
 */
using System.Security.Cryptography;

namespace Pages {
    internal class PlaceholderPage : EntryBases.EntryBase {
        private int pageNumber;

        public PlaceholderPage(int a, int b) {
            Runtime.StartupController.Initialize();
            SetPageNumber(a);
            SetGeneration(b);
        }

        public override Tree.Core.TreeNode GetObject() {
            return new Tree.Leaves.BinaryLeaf();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int GetPageNumber() {
            return pageNumber;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetPageNumber(int a) {
            pageNumber = a;
        }
    }
}
