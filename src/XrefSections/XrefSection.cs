/*
 * One cross-reference section. It holds the first of a chain of subsections, a record, an earlier
 * section (Prev) and an extra section (XRefStm). FindEntry looks in its own subsection chain
 * first, then in XRefStm, then in Prev; each of those searches the same way in turn. The first
 * non-null result wins, and null means no section has the object. A subsection must be set before
 * FindEntry is called.
 */
using Runtime;
using Tree.Core;
using XrefSubsections;

namespace XrefSections
{
    internal class XrefSection
    {
        private XrefSubsection _subsection;
        private ObjectTree.TreeNode _record;
        private XrefSection _prev;
        private XrefSection _xrefStream;

        [System.Runtime.CompilerServices.SpecialName]  // Property Get
        public XrefSubsection GetSubsection() => _subsection;

        [System.Runtime.CompilerServices.SpecialName]  // Property Let
        public void SetSubsection(XrefSubsection subsection) { _subsection = subsection; }

        [System.Runtime.CompilerServices.SpecialName]  // Property Get
        public virtual ObjectTree.TreeNode GetRecord() => _record;

        [System.Runtime.CompilerServices.SpecialName]  // Property Let
        public virtual void SetRecord(ObjectTree.TreeNode record) { _record = record; }

        public XrefSection Prev
        {
            get => _prev;
            set => _prev = value;
        }

        public XrefSection XRefStm
        {
            get => _xrefStream;
            set => _xrefStream = value;
        }

        public TreeNode FindEntry(uint objectNumber, uint generation)
        {
            var result = GetSubsection().FindObject(objectNumber, generation);
            // XRefStm is searched before Prev, so a match there shadows one in earlier sections.
            if (result == null && XRefStm != null)
            {
                result = XRefStm.FindEntry(objectNumber, generation);
            }

            // Prev is searched only when this section and its XRefStm have no match, so newer
            // entries win over older ones.
            if (result == null && Prev != null)
            {
                result = Prev.FindEntry(objectNumber, generation);
            }

            return result;
        }

        public XrefSection() { StartupController.Initialize(); }
    }
}
