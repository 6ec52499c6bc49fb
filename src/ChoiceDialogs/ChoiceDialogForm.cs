/*
 * Shows a message above two radio-button options and reports the user's choice through
 * DialogResult. Each option's details label and buttons are visible only while its radio button is
 * checked. The message label renders HTML and hands clicked links to the shell. Escape closes the
 * form as Cancel.
 */
namespace ChoiceDialogs
{
  using DevExpress.Utils;
  using DevExpress.XtraEditors;
  using System;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Drawing;
  using System.Windows.Forms;

  internal class ChoiceDialogForm : XtraForm
  {
    private IContainer components;
    private LabelControl messageLabel;
    private RadioButton firstOptionRadioButton;
    private RadioButton secondOptionRadioButton;
    private LabelControl firstOptionDetailsLabel;
    private LabelControl secondOptionLabel;
    private SimpleButton okButton;
    private SimpleButton cancelButton;
    private LabelControl secondOptionDetailsLabel;
    private SimpleButton secondOptionCancelButton;

    public ChoiceDialogForm()
    {
      this.InitializeComponent();
      // Must follow InitializeComponent, which creates the label.
      this.messageLabel.ImageOptions.Image = SystemIcons.Information.ToBitmap();
    }

    private void ChoiceDialogForm_Load(object sender, EventArgs e)
    {
    }

    private void messageLabel_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
    {
      Process.Start(e.Link);
    }

    /// <summary>
    /// Both radio buttons share this handler and it reads both Checked states, so it gives the same
    /// result whichever one fired. OK and Cancel appear only with the first option, and the second
    /// option has its own cancel button.
    /// </summary>
    private void optionRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      this.firstOptionDetailsLabel.Visible = this.firstOptionRadioButton.Checked;
      this.cancelButton.Visible = this.firstOptionRadioButton.Checked;
      this.okButton.Visible = this.firstOptionRadioButton.Checked;
      this.secondOptionDetailsLabel.Visible = this.secondOptionRadioButton.Checked;
      this.secondOptionCancelButton.Visible = this.secondOptionRadioButton.Checked;
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // Escape sets Cancel and closes, yet the key still goes on to the base handler.
      if (keyData == Keys.Escape)
      {
        this.DialogResult = DialogResult.Cancel;
        this.Close();
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ChoiceDialogForm));
      this.messageLabel = new LabelControl();
      this.firstOptionRadioButton = new RadioButton();
      this.secondOptionRadioButton = new RadioButton();
      this.firstOptionDetailsLabel = new LabelControl();
      this.secondOptionLabel = new LabelControl();
      this.okButton = new SimpleButton();
      this.cancelButton = new SimpleButton();
      this.secondOptionDetailsLabel = new LabelControl();
      this.secondOptionCancelButton = new SimpleButton();
      this.SuspendLayout();
      // messageLabel
      this.messageLabel.AllowHtmlString = true;
      this.messageLabel.Appearance.Font = (Font)componentResourceManager.GetObject("TusQLIsJNc.Appearance.Font");
      this.messageLabel.Appearance.Options.UseFont = true;
      this.messageLabel.Appearance.Options.UseTextOptions = true;
      this.messageLabel.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
      componentResourceManager.ApplyResources(this.messageLabel, "TusQLIsJNc");
      this.messageLabel.ImageAlignToText = ImageAlignToText.LeftCenter;
      this.messageLabel.IndentBetweenImageAndText = 8;
      this.messageLabel.Name = "TusQLIsJNc";
      this.messageLabel.HyperlinkClick += new HyperlinkClickEventHandler(this.messageLabel_HyperlinkClick);
      // firstOptionRadioButton
      componentResourceManager.ApplyResources(this.firstOptionRadioButton, "kXOQzgv0y2");
      this.firstOptionRadioButton.Name = "kXOQzgv0y2";
      this.firstOptionRadioButton.UseVisualStyleBackColor = true;
      this.firstOptionRadioButton.CheckedChanged += new System.EventHandler(this.optionRadioButton_CheckedChanged);
      // secondOptionRadioButton
      componentResourceManager.ApplyResources(this.secondOptionRadioButton, "g0Ep0CQQC3");
      this.secondOptionRadioButton.Name = "g0Ep0CQQC3";
      this.secondOptionRadioButton.UseVisualStyleBackColor = true;
      this.secondOptionRadioButton.CheckedChanged += new EventHandler(this.optionRadioButton_CheckedChanged);
      // firstOptionDetailsLabel
      componentResourceManager.ApplyResources(this.firstOptionDetailsLabel, "QDipZi4kwm");
      this.firstOptionDetailsLabel.Name = "QDipZi4kwm";
      // secondOptionLabel
      this.secondOptionLabel.Appearance.Options.UseTextOptions = true;
      this.secondOptionLabel.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
      componentResourceManager.ApplyResources(this.secondOptionLabel, "CfvpOXIJ47");
      this.secondOptionLabel.Name = "CfvpOXIJ47";
      // okButton
      componentResourceManager.ApplyResources(this.okButton, "SB3pha2kDE");
      this.okButton.DialogResult = DialogResult.OK;
      this.okButton.Name = "SB3pha2kDE";
      // cancelButton
      componentResourceManager.ApplyResources(this.cancelButton, "bqQpS4Wgqy");
      this.cancelButton.DialogResult = DialogResult.Cancel;
      this.cancelButton.Name = "bqQpS4Wgqy";
      // secondOptionDetailsLabel
      this.secondOptionDetailsLabel.Appearance.Options.UseTextOptions = true;
      this.secondOptionDetailsLabel.Appearance.TextOptions.VAlignment = VertAlignment.Top;
      this.secondOptionDetailsLabel.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
      componentResourceManager.ApplyResources(this.secondOptionDetailsLabel, "k0fpqnQpoW");
      this.secondOptionDetailsLabel.Name = "k0fpqnQpoW";
      // secondOptionCancelButton
      componentResourceManager.ApplyResources(this.secondOptionCancelButton, "hYvplFIqxn");
      this.secondOptionCancelButton.DialogResult = DialogResult.Cancel;
      this.secondOptionCancelButton.Name = "hYvplFIqxn";
      // ChoiceDialogForm
      componentResourceManager.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.secondOptionCancelButton);
      this.Controls.Add(this.secondOptionDetailsLabel);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.firstOptionDetailsLabel);
      this.Controls.Add(this.secondOptionRadioButton);
      this.Controls.Add(this.firstOptionRadioButton);
      this.Controls.Add(this.secondOptionLabel);
      this.Controls.Add(this.messageLabel);
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.LookAndFeel.UseDefaultLookAndFeel = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "vN0NThQeMJj1VOxRTh2";
      this.Load += new System.EventHandler(this.ChoiceDialogForm_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
