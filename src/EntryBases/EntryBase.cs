/*
 * Base for cross-reference entries. It stores a generation number and an XrefTableReader that
 * subclasses use in GetObject to read the entry's object. Only subclasses can set the generation,
 * while any caller can set the reader.
 */
using PdfXrefReading;
using Runtime;
using Tree.Core;

namespace EntryBases
{
    internal abstract class EntryBase
    {
        private int _generation;
        private XrefTableReader _dictionary;

        public abstract TreeNode GetObject();

        [System.Runtime.CompilerServices.SpecialName]  // Property Get
        public int GetGeneration() => _generation;

        [System.Runtime.CompilerServices.SpecialName]  // Property Let
        protected void SetGeneration(int generation) { _generation = generation; }

        [System.Runtime.CompilerServices.SpecialName]  // Property Get
        public XrefTableReader GetDictionary() => _dictionary;

        /// <summary>
        /// Subclasses that read through this reader need it set before GetObject is called.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]  // Property Let
        public void SetDictionary(XrefTableReader dictionary) { _dictionary = dictionary; }

        protected EntryBase() { StartupController.Initialize(); }
    }
}
