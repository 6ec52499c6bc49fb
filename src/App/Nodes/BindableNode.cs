/*
 * Base for stream-backed bindings: the constructor stores a PdfEncodedStream through
 * SetDictionary, and Stream reads it back through AsKeyed.
 */
using Pdf.Shading;
using Runtime;
using PdfEncodedStreams;


// BindableNode
namespace App.Nodes
{
    internal abstract class BindableNode : ShadingBase
    {
        protected BindableNode(PdfEncodedStream a)
        {
            StartupController.Initialize();
            SetStream(a);
        }

        public PdfEncodedStream Stream()
        {
            return this.GetDictionary().AsKeyed();
        }

        private void SetStream(PdfEncodedStream a)
        {
            this.SetDictionary(a);
        }

        /// <summary>
        /// Returns the stream's dictionary, not the stream itself, as the store.
        /// </summary>
        public override ObjectTree.TreeNode GetStore()
        {
            return this.Stream().GetStreamDictionary();
        }
    }
}
