using System;
using System.Linq;
using System.Windows.Forms;
using ErrorDialog;
using Xunit;

namespace Tests.Ui;

// The windows are made one test at a time: Mono's windowing is not safe to drive from
// several threads at once.
[Collection("Windows")]
public class ErrorFormTests
{
    // The error list shows every exception it is given, with its message and type, and
    // the single-error form shows the message that says what failed above its exception.
    [Fact]
    public void ErrorListShowsEachExceptionItIsGiven()
    {
        var first = new InvalidOperationException("first failure");
        var second = new FormatException("second failure");
        using (var form = new ErrorForm(new Exception[] { first, second }))
        {
            string details = form.Controls.OfType<TextBox>().Single().Text;
            Assert.Contains("first failure", details);
            Assert.Contains(nameof(InvalidOperationException), details);
            Assert.Contains("second failure", details);
            Assert.Contains(nameof(FormatException), details);
        }
        using (var form = new ErrorForm("the installer did not run", new TimeoutException("too slow")))
        {
            Assert.Contains(form.Controls.OfType<Label>(), label => label.Text == "the installer did not run");
            Assert.Contains("too slow", form.Controls.OfType<TextBox>().Single().Text);
        }
    }
}
