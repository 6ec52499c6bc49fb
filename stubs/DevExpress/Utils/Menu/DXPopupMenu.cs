// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a context menu about to be shown; its items become the entries of a WinForms context menu.
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXPopupMenu
    {
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        /// <summary>
        /// Fills a WinForms menu with one entry per item; false when there is none to show.
        /// </summary>
        internal bool FillStrip(ContextMenuStrip strip)
        {
            strip.Items.Clear();
            foreach (DXMenuItem item in Items)
            {
                DXMenuItem command = item;
                strip.Items.Add(new ToolStripMenuItem(command.Caption, null, (sender, e) => command.PerformClick()));
            }
            return strip.Items.Count > 0;
        }
    }
}
