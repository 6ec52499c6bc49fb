/*
 * Base class that keeps the tree node an object wraps, plus a free-form tag, and can rebuild a
 * wrapper of the same runtime type around a copy of that node. GetPrevious copies the node with
 * Clone and GetNext with DeepCopy. Both then call, by reflection, a static method whose name comes
 * from a string lookup, passing the copy as its single argument.
 */
namespace Model3 {
    internal abstract class PdfObject {
        protected bool IsDirty;
        protected bool IsNew;
        private Tree.Core.TreeNode dictionary;
        private object tag;
        /// <summary>
        /// Accepts the collector unless a subclass says otherwise, as arrays do.
        /// </summary>
        internal virtual bool Accept(PdfText.PdfStringCollector collector, bool flag) {
            return true;
        }

        public Tree.Core.TreeNode GetDictionary() {
            return this.dictionary;
        }

        protected void SetDictionary(Tree.Core.TreeNode dictionary) {
            this.dictionary = dictionary;
        }

        public PdfObject GetPrevious() {
            Tree.Core.TreeNode cos = this.GetDictionary().Clone();
            // InvokeMember searches only the runtime type, and without FlattenHierarchy a static
            // method declared only on a base class is not found, so each concrete subclass needs
            // its own.
            return (PdfObject)this.GetType().InvokeMember(ResourceKeyProvider.StringLookup.GetMessage(-999663717 ^ -999590759), System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {
                cos
            }, System.Globalization.CultureInfo.InvariantCulture);
        }

        public PdfObject GetNext() {
            Tree.Core.TreeNode cos = this.GetDictionary().DeepCopy();
            return (PdfObject)this.GetType().InvokeMember(ResourceKeyProvider.StringLookup.GetMessage(-1299182049 ^ -1299108579), System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {
                cos
            }, System.Globalization.CultureInfo.InvariantCulture);
        }

        public object GetTag() {
            return this.tag;
        }

        public void SetTag(object tag) {
            this.tag = tag;
        }

        protected PdfObject() {
            Runtime.StartupController.Initialize();
        }
    }
}
