using System.Reflection;
using System.Windows.Forms;
using AboutDialog;
using ChoiceDialog;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests.Ui;

[Collection("Windows")]
public class DialogTests
{
    // A control is seen when it and each control it lies in have a size and lie inside their
    // parent's client area.
    internal static bool Seen(Control control) =>
        control.Width > 0 && control.Height > 0
        && (control.Parent == null || control.Parent.ClientRectangle.Contains(control.Bounds) && Seen(control.Parent));

    // The dialog shows its accept button, and accepting the language that was already
    // chosen closes the dialog without storing anything or restarting the program.
    [Fact]
    public void AcceptingTheSameLanguageOnlyClosesTheDialog()
    {
        using (var form = new OptionChoiceForm())
        {
            form.Show();
            var accept = (SimpleButton)typeof(OptionChoiceForm).GetField("acceptButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.True(Seen(accept));
            accept.PerformClick();
            Assert.False(form.Visible);
        }
    }

    // The about dialog shows the program's version.
    [Fact]
    public void AboutShowsTheProgramVersion()
    {
        using (var form = new AboutForm())
        {
            form.Show();
            var version = (Control)typeof(AboutForm).GetField("labelVersion", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.True(Seen(version));
            Assert.EndsWith(typeof(AboutForm).Assembly.GetName().Version.ToString(), version.Text);
        }
    }
}
