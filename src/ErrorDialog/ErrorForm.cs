namespace ErrorDialog
{
  using DevExpress.XtraEditors;
  using PAC.Properties;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;

  /// <summary>
  /// Modal dialog that lists the exceptions it is given, each with its type, message and stack
  /// trace, below a message; OK or Escape closes it.
  /// </summary>
  internal class ErrorForm : XtraForm
  {
    private IContainer components;
    private LabelControl messageLabel;
    private TextBox detailsTextBox;
    private SimpleButton okButton;

    /// <summary>
    /// The errors collected while a file was loaded and checked.
    /// </summary>
    public ErrorForm(IEnumerable<Exception> exceptions)
      : this(Resources.ErrorForm_CheckTerminated_Title, Resources.ErrorForm_CheckTerminated_Message, exceptions)
    {
    }

    /// <summary>
    /// One error, under a message that says what failed.
    /// </summary>
    public ErrorForm(string message, Exception exception)
      : this(Resources.MainForm_Error, message, new[] { exception })
    {
    }

    private ErrorForm(string caption, string message, IEnumerable<Exception> exceptions)
    {
      this.InitializeComponent();
      this.Text = caption;
      this.messageLabel.Text = message;
      // The list is read once here, so exceptions added to it later do not show.
      this.detailsTextBox.Text = string.Join(Environment.NewLine + Environment.NewLine, exceptions.Where(exception => exception != null).Select(exception => exception.ToString()));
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
      this.components = new Container();
      this.messageLabel = new LabelControl();
      this.detailsTextBox = new TextBox();
      this.okButton = new SimpleButton();
      this.SuspendLayout();
      // messageLabel
      this.messageLabel.AutoSize = false;
      this.messageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.messageLabel.Location = new Point(12, 12);
      this.messageLabel.Size = new Size(576, 40);
      this.messageLabel.Name = "messageLabel";
      // detailsTextBox
      this.detailsTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.detailsTextBox.Location = new Point(12, 58);
      this.detailsTextBox.Size = new Size(576, 296);
      this.detailsTextBox.Multiline = true;
      this.detailsTextBox.ReadOnly = true;
      this.detailsTextBox.ScrollBars = ScrollBars.Both;
      this.detailsTextBox.WordWrap = false;
      this.detailsTextBox.Name = "detailsTextBox";
      // okButton
      this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.okButton.Location = new Point(513, 365);
      this.okButton.Size = new Size(75, 23);
      this.okButton.DialogResult = DialogResult.OK;
      this.okButton.Text = "OK";
      this.okButton.Name = "okButton";
      // ErrorForm
      this.AcceptButton = this.okButton;
      this.CancelButton = this.okButton;
      this.ClientSize = new Size(600, 400);
      this.MinimumSize = new Size(320, 240);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.detailsTextBox);
      this.Controls.Add(this.messageLabel);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Name = "ErrorForm";
      this.ResumeLayout(false);
    }
  }
}
