// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: asked while a row is drawn: its state image and node image, which handlers may change.
using System;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class GetStateImageEventArgs : EventArgs
    {
        public GetStateImageEventArgs(TreeListNode node, int stateImageIndex, int nodeImageIndex)
        {
            Node = node;
            StateImageIndex = stateImageIndex;
            NodeImageIndex = nodeImageIndex;
        }

        public TreeListNode Node { get; }

        public int StateImageIndex { get; set; }

        public int NodeImageIndex { get; set; }
    }
}
