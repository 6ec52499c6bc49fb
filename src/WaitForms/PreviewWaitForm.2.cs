/*
 * A DevExpress wait form that shows a progress panel inside a table layout. The panel's caption
 * and description start from resource strings and are replaced whenever the caption or description
 * setters are called.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;
using System.Drawing;
using Localization;
namespace WaitForms
{
    internal class PreviewWaitForm : WaitForm
    {
        private IContainer components;
        private ProgressPanel progressPanel1;
        private TableLayoutPanel tableLayoutPanel1;

        public PreviewWaitForm()
        {
            // This must run first because it creates progressPanel1; the property assignments
            // below would otherwise fail on a null field.
            InitializeComponent();
            progressPanel1.AutoHeight = true;
            progressPanel1.Caption = PAC.Properties.Resources.CreatePreview_CreatePreview_Please_Wait;
            progressPanel1.Description = PAC.Properties.Resources.CreatePreview_CreatePreview_Loading____;
        }
        #region Overrides
        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            // Copies the caption onto the panel as well, so the visible text matches what the base
            // form holds.
            progressPanel1.Caption = caption;
        }
        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            progressPanel1.Description = description;
        }
        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
        }
         #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the panel is styled and placed in the table's first cell, then
        /// resumed and performed once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PreviewWaitForm));
            progressPanel1 = new ProgressPanel();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            progressPanel1.Appearance.BackColor = (Color)resources.GetObject(StringResources.GetString(480));
            progressPanel1.Appearance.Options.UseBackColor = true;
            progressPanel1.AppearanceCaption.Font = (Font)resources.GetObject(StringResources.GetString(554));
            progressPanel1.AppearanceCaption.Options.UseFont = true;
            progressPanel1.AppearanceDescription.Font = (Font)resources.GetObject(StringResources.GetString(584));
            progressPanel1.AppearanceDescription.Options.UseFont = true;
            resources.ApplyResources(progressPanel1, StringResources.GetString(616));
            progressPanel1.ImageHorzOffset = 20;
            progressPanel1.Name = StringResources.GetString(616);
            resources.ApplyResources(tableLayoutPanel1, StringResources.GetString(648));
            tableLayoutPanel1.BackColor = Color.Transparent;
            tableLayoutPanel1.Controls.Add(progressPanel1, 0, 0);
            tableLayoutPanel1.Name = StringResources.GetString(648);
            resources.ApplyResources(this, StringResources.GetString(174));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            DoubleBuffered = true;
            Name = StringResources.GetString(686);
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
