/*
 * Shows an About dialog. The constructor fills the version label from the running assembly and,
 * when a default exit code is set, appends it. The buttons and company link each open a
 * resource-held link through Process.Start. Escape closes the form, and the layout controls'
 * context menus are blocked.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using ButtonExtensions;
using DevExpress.XtraEditors;

namespace AboutDialog
{
    using Keys = System.Windows.Forms.Keys;

    internal partial class AboutForm : XtraForm
    {

        public AboutForm()
        {
            InitializeComponent();

            // GetExecutingAssembly is the assembly holding this form, so the version shown is this
            // program's own.
            labelVersion.Text = ResourceKeyProvider.StringLookup.GetMessage(1858944183 ^ 1858943129) + Assembly.GetExecutingAssembly().GetName().Version.ToString();

            int? exitCode = StartupApp.Program.DefaultExitCode;
            // A null exit code leaves the version text unchanged.
            if (exitCode.HasValue)
            {
                labelVersion.Text = labelVersion.Text + string.Format(ResourceKeyProvider.StringLookup.GetMessage(-1299182049 ^ -1299183013), exitCode.Value);
            }
            // Runs after InitializeComponent, because the buttons are only created there.
            ButtonGroupExtensions.MatchButtonWidths(buttonMoreInformation, new BaseButton[] { buttonCredits });
        }

        private void GlassLabelMoreInformation_Click(object sender, EventArgs e) =>
            Process.Start(PAC.Properties.Resources.AboutForm_MoreInformationLink);

        private void LinkLabelCredit_Click(object sender, EventArgs e) =>
            Process.Start(PAC.Properties.Resources.LicenseCreditUrl);

        private void LinkLabelEvteto_OpenLink(object sender, DevExpress.Utils.HyperlinkClickEventArgs e) =>
            Process.Start(PAC.Properties.Resources.AboutForm_axes4Link);

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
            }

            // Escape still reaches the base handler after Close, which decides the return value.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void LayoutControl1_PopupMenuShowing(object sender, DevExpress.XtraLayout.PopupMenuShowingEventArgs e)
        {
            // Both the header and body layout controls use this handler, so neither shows its
            // menu.
            e.Allow = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
