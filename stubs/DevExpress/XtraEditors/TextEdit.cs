// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: a text box with a tool tip and a context menu that its handlers fill: PopupMenuShowing may cancel the menu, BeforeShowMenu gets its items (none of its own), and an empty menu is not shown.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Events;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox, ISupportInitialize
    {
        private string toolTip;

        public event EventHandler<PopupMenuShowingEventArgs> PopupMenuShowing;

        public event EventHandler<BeforeShowMenuEventArgs> BeforeShowMenu;

        public TextEdit()
        {
            // The text box's own menu (WinForms on Mono gives it one) makes way for this one.
            ContextMenu = null;
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Opening += OnMenuOpening;
        }

        public string ToolTip
        {
            get => toolTip;
            set { toolTip = value; ToolTips.Set(this, value); }
        }

        private void OnMenuOpening(object sender, CancelEventArgs e)
        {
            var showing = new PopupMenuShowingEventArgs();
            PopupMenuShowing?.Invoke(this, showing);
            var menu = new DXPopupMenu();
            if (!showing.Cancel)
                BeforeShowMenu?.Invoke(this, new BeforeShowMenuEventArgs(menu));
            e.Cancel = showing.Cancel || !menu.FillStrip(ContextMenuStrip);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
