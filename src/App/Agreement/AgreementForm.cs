/*
 * Shows a fixed-size dialog with a title, logo, description, an agree check box and a policy link,
 * each laid out from the form's resources. A caller sets the link text with SetPolicyLinkText,
 * shows the dialog, then reads IsAgreed. Clicking the link passes that same text to Process.Start,
 * and the close button or Escape dismisses the form.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace App.Agreement
{
    using Keys = System.Windows.Forms.Keys;

    /// <summary>
    /// Agreement form
    /// </summary>
    internal class AgreementForm : XtraForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SimpleButton btnClose;
        private LabelControl lblTitle;
        private PictureBox txtLogo;
        private LabelControl lblDescription;
        private CheckEdit chkAgree;
        private LinkLabel lnkLink;

        /// <summary>
        /// Initializes a new instance of the <see cref="AgreementForm"/> class.
        /// </summary>
        public AgreementForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the text of the policy link
        /// </summary>
        /// <param name="displayText">Text to display</param>
        public void SetPolicyLinkText(string displayText)
        {
            lnkLink.Text = displayText;
            // The link area covers the whole text, so every character is clickable. For example, a
            // 20-character text gives area (0, 20).
            lnkLink.LinkArea = new LinkArea(0, displayText.Length);
        }

        /// <summary>
        /// Opens the link
        /// </summary>
        private void OpenLink(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The displayed text itself is what gets started, so SetPolicyLinkText must supply
            // something the shell can open.
            Process.Start(lnkLink.Text);
        }

        /// <summary>
        /// Determines whether the agreement was checked.
        /// </summary>
        /// <returns>
        /// True if is checked; otherwise false
        /// </returns>
        public bool IsAgreed()
        {
            // Reports only the check box state. Closing with the OK button does not by itself mean
            // the user agreed.
            return chkAgree.Checked;
        }

        /// <summary>
        /// Processes the cmd key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message message, Keys keyData)
        {
            // Escape closes the form but still falls through to the base handling, so this
            // override does not mark the key as handled.
            if (keyData == Keys.Escape)
                Close();
            return base.ProcessCmdKey(ref message, keyData);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here and only the
            // base disposal runs.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AgreementForm));
            btnClose = new SimpleButton();
            lblTitle = new LabelControl();
            txtLogo = new PictureBox();
            lblDescription = new LabelControl();
            chkAgree = new CheckEdit();
            lnkLink = new LinkLabel();
            ((ISupportInitialize)txtLogo).BeginInit();
            ((ISupportInitialize)(chkAgree.Properties)).BeginInit();
            SuspendLayout();
            // 
            // btnClose
            // 
            btnClose.DialogResult = DialogResult.OK;
            resources.ApplyResources(btnClose, ResourceKeyProvider.StringLookup.GetMessage(14178));
            btnClose.Name = ResourceKeyProvider.StringLookup.GetMessage(14178);
            // 
            // lblTitle
            // 
            lblTitle.Appearance.Font = (Font)resources.GetObject(ResourceKeyProvider.StringLookup.GetMessage(14208));
            lblTitle.Appearance.Options.UseFont = true;
            resources.ApplyResources(lblTitle, ResourceKeyProvider.StringLookup.GetMessage(26));
            lblTitle.Name = ResourceKeyProvider.StringLookup.GetMessage(26);
            // 
            // txtLogo
            // 
            resources.ApplyResources(txtLogo, ResourceKeyProvider.StringLookup.GetMessage(14270));
            txtLogo.Name = ResourceKeyProvider.StringLookup.GetMessage(14270);
            txtLogo.TabStop = false;
            // 
            // lblDescription
            // 
            resources.ApplyResources(lblDescription, ResourceKeyProvider.StringLookup.GetMessage(14296));
            lblDescription.Name = ResourceKeyProvider.StringLookup.GetMessage(14296);
            // 
            // chkAgree
            // 
            resources.ApplyResources(chkAgree, ResourceKeyProvider.StringLookup.GetMessage(14326));
            chkAgree.Name = ResourceKeyProvider.StringLookup.GetMessage(14326);
            chkAgree.Properties.Caption = resources.GetString(ResourceKeyProvider.StringLookup.GetMessage(14350));
            // 
            // lnkLink
            // 
            resources.ApplyResources(lnkLink, ResourceKeyProvider.StringLookup.GetMessage(14412));
            lnkLink.Name = ResourceKeyProvider.StringLookup.GetMessage(14412);
            lnkLink.TabStop = true;
            lnkLink.LinkClicked += OpenLink;
            // 
            // AgreementForm
            // 
            resources.ApplyResources(this, ResourceKeyProvider.StringLookup.GetMessage(180));
            AutoScaleMode = AutoScaleMode.Dpi;
            ControlBox = false;
            Controls.Add(lnkLink);
            Controls.Add(chkAgree);
            Controls.Add(lblDescription);
            Controls.Add(txtLogo);
            Controls.Add(lblTitle);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = ResourceKeyProvider.StringLookup.GetMessage(14436);
            ((ISupportInitialize)txtLogo).EndInit();
            ((ISupportInitialize)(chkAgree.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
