/*
 * Shows a DevExpress loading splash with a logo, labels and a marquee progress bar. The
 * constructor initializes startup state first and then builds the controls, taking each control
 * name and resource key from ResourceKeyProvider.StringLookup.
 */
using Runtime;
using System.ComponentModel;

namespace App.Splash
{
    internal class LoadingSplashScreen : DevExpress.XtraSplashScreen.SplashScreen
    {
        private IContainer components;

        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBar;
        private DevExpress.XtraEditors.LabelControl titleLabel;
        private DevExpress.XtraEditors.LabelControl subtitleLabel;
        private DevExpress.XtraEditors.LabelControl infoLabel;
        private DevExpress.XtraEditors.SvgImageBox logoImageBox;

        #region Windows Form Designer generated code

        public LoadingSplashScreen()
        {
            // Called before InitializeComponent, so startup initialization happens before any
            // control is created.
            StartupController.Initialize();
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal, not from a
            // finalizer.
            if (disposing
            && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(LoadingSplashScreen));
            marqueeProgressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            titleLabel = new DevExpress.XtraEditors.LabelControl();
            subtitleLabel = new DevExpress.XtraEditors.LabelControl();
            infoLabel = new DevExpress.XtraEditors.LabelControl();
            logoImageBox = new DevExpress.XtraEditors.SvgImageBox();
            ((ISupportInitialize)marqueeProgressBar.Properties).BeginInit();
            ((ISupportInitialize)logoImageBox).BeginInit();
            SuspendLayout();
            resources.ApplyResources(marqueeProgressBar, ResourceKeyProvider.StringLookup.GetMessage(0));
            marqueeProgressBar.Name = ResourceKeyProvider.StringLookup.GetMessage(0);
            titleLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(titleLabel, ResourceKeyProvider.StringLookup.GetMessage(26));
            titleLabel.Name = ResourceKeyProvider.StringLookup.GetMessage(26);
            resources.ApplyResources(subtitleLabel, ResourceKeyProvider.StringLookup.GetMessage(56));
            subtitleLabel.Name = ResourceKeyProvider.StringLookup.GetMessage(56);
            infoLabel.Appearance.Options.UseTextOptions = true;
            infoLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            infoLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            infoLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(infoLabel, ResourceKeyProvider.StringLookup.GetMessage(86));
            infoLabel.Name = ResourceKeyProvider.StringLookup.GetMessage(86);
            logoImageBox.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(logoImageBox, ResourceKeyProvider.StringLookup.GetMessage(118));
            logoImageBox.Name = ResourceKeyProvider.StringLookup.GetMessage(118);
            logoImageBox.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Squeeze;
            logoImageBox.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceKeyProvider.StringLookup.GetMessage(140));
            resources.ApplyResources(this, ResourceKeyProvider.StringLookup.GetMessage(180));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(infoLabel);
            Controls.Add(subtitleLabel);
            Controls.Add(titleLabel);
            Controls.Add(marqueeProgressBar);
            Controls.Add(logoImageBox);
            Name = ResourceKeyProvider.StringLookup.GetMessage(194);
            ((ISupportInitialize)marqueeProgressBar.Properties).EndInit();
            ((ISupportInitialize)logoImageBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
}
