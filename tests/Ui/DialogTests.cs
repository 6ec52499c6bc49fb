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
    // Job 9: accepting the language that was already chosen closes the dialog without storing
    // anything or restarting the program.
    [Fact]
    public void AcceptingTheSameLanguageOnlyClosesTheDialog()
    {
        using (var form = new OptionChoiceForm())
        {
            form.Show();
            ((SimpleButton)typeof(OptionChoiceForm).GetField("acceptButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
            Assert.False(form.Visible);
        }
    }

    // Job 10: the about dialog gives the program's version.
    [Fact]
    public void AboutShowsTheProgramVersion()
    {
        using (var form = new AboutForm())
        {
            var version = (Control)typeof(AboutForm).GetField("labelVersion", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.EndsWith(typeof(AboutForm).Assembly.GetName().Version.ToString(), version.Text);
        }
    }
}
