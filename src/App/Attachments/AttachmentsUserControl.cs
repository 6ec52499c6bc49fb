/*
 * Shows a borderless panel with a progress indicator centered over it, and re-centers the
 * indicator whenever the control resizes. Callers pick one source at a time: setting an Annotation
 * clears the ITaggedNode, and setting the ITaggedNode clears the Annotation. HidePanel hides the
 * inner panel, and the background work completion handler shows it again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Annotations;
using DevExpress.XtraEditors;
using bbR04TikQWF3WrMO5v;
using DevExpress.Utils;
using DevExpress.XtraWaitForm;

namespace App.Attachments
{
    internal class AttachmentsUserControl : XtraUserControl
    {
        private Annotation primarySource;
        private ITaggedNode secondarySource;
        private Bitmap bitmap;
        private IWngtE2HccyNY6QV1j provider;
        private IContainer components;
        private ProgressPanel progressPanel1;
        private PanelControl panelControl1;

        public AttachmentsUserControl()
        {
            InitializeComponent();
            // Resize is subscribed only after the initial size is applied, so the first centering
            // has to be done here.
            ResizeProgressPanel();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            panelControl1.Visible = true;
        }

        private void HidePanel()
        {
            panelControl1.Visible = false;
        }

        private void AttachmentsUserControl_Resize(object sender, System.EventArgs e)
        {
            ResizeProgressPanel();
        }

        private void ResizeProgressPanel()
        {
            // Integer halving of both sizes: a 300x200 control with a 100x40 indicator gives the
            // location (100, 80).
            progressPanel1.Location = new Point(Width / 2 - progressPanel1.Width / 2, Height / 2 - progressPanel1.Height / 2);
        }

        public void SetPrimarySource(Annotation source)
        {
            primarySource = source;
            secondarySource = null;
        }

        public void SetSecondarySource(ITaggedNode source)
        {
            primarySource = null;
            secondarySource = source;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AttachmentsUserControl));
            progressPanel1 = new ProgressPanel();
            panelControl1 = new PanelControl();
            ((ISupportInitialize)(panelControl1)).BeginInit();
            SuspendLayout();
            // 
            // progressPanel1
            // 
            progressPanel1.Appearance.BackColor = (Color)(resources.GetObject(Localization.StringResources.iomkOb79isa(11038)));
            progressPanel1.Appearance.Options.UseBackColor = true;
            progressPanel1.AppearanceCaption.Font = (Font)(resources.GetObject(Localization.StringResources.iomkOb79isa(554)));
            progressPanel1.AppearanceCaption.Options.UseFont = true;
            progressPanel1.AppearanceDescription.Font = (Font)(resources.GetObject(Localization.StringResources.iomkOb79isa(584)));
            progressPanel1.AppearanceDescription.Options.UseFont = true;
            progressPanel1.AutoHeight = true;
            resources.ApplyResources(progressPanel1, Localization.StringResources.iomkOb79isa(11110));
            progressPanel1.Name = Localization.StringResources.iomkOb79isa(11110);
            progressPanel1.ShowCaption = false;
            progressPanel1.ShowDescription = false;
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(panelControl1, Localization.StringResources.iomkOb79isa(11140));
            panelControl1.Name = Localization.StringResources.iomkOb79isa(11140);
            // 
            // AttachmentsUserControl
            // 
            resources.ApplyResources(this, Localization.StringResources.iomkOb79isa(174));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelControl1);
            Controls.Add(progressPanel1);
            Name = Localization.StringResources.iomkOb79isa(11170);
            Resize += new System.EventHandler(AttachmentsUserControl_Resize);
            ((ISupportInitialize)(panelControl1)).EndInit();
            ResumeLayout(false);
        }
    }
}
