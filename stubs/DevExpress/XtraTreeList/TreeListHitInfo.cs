// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: what lies under a point of a TreeList: the part, and the node of the row there.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListHitInfo
    {
        internal TreeListHitInfo(HitInfoType hitInfoType, TreeListNode node)
        {
            HitInfoType = hitInfoType;
            Node = node;
        }

        public HitInfoType HitInfoType { get; }

        public TreeListNode Node { get; }

        /// <summary>
        /// True on a row's cells, its images included; false on a header, an indicator, an
        /// expand button or empty space.
        /// </summary>
        public bool InRowCell => HitInfoType == HitInfoType.Cell || HitInfoType == HitInfoType.StateImage || HitInfoType == HitInfoType.SelectImage;
    }
}
