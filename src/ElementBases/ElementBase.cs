namespace ElementBases
{
    /// <summary>
    /// Shared base for dictionary-based elements; the wrapped node is itself the child store.
    /// </summary>
    internal abstract class ElementBase : Pdf.Shading.ShadingBase
    {
        protected ElementBase(ObjectTree.TreeNode parent)
        {
            Runtime.StartupController.Initialize();
            SetDictionary(parent);
        }

        /// <summary>
        /// used to get the dictionary with the children
        /// as this is not a fixed list of names, it must be a polymorphic method
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public override ObjectTree.TreeNode GetStore()
        {
            // The store is the wrapped dictionary, so children live beside the Kind entry.
            return GetDictionary().AsGroup();
        }
    }
}
