/*
 * Hyperlink label that can receive keyboard focus through Tab navigation.
 */
namespace App.Controls
{
    internal class HyperlinkTabLabel : DevExpress.XtraEditors.HyperlinkLabelControl
    {
        public HyperlinkTabLabel()
        {
            TabStop = true;
        }
    }
}
