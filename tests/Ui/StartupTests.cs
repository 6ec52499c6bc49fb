/*
 * Starts the program through its entry point on a thread of its own, then reads the UI culture and
 * whether the main window is visible at the first idle moment of its message loop.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.PdfUaValidation;
using Xunit;

namespace Tests.Ui;

[Collection("Windows")]
public class StartupTests
{
    // Started with a culture argument, the program runs in that culture and shows the main
    // window.
    [Fact]
    public void StartRunsInTheGivenCultureAndShowsTheMainWindow()
    {
        string culture = null;
        bool shown = false;
        var thread = new Thread(() =>
        {
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                // The handler removes itself first, so it runs once even if more idle events
                // arrive before the loop ends.
                Application.Idle -= idle;
                culture = CultureInfo.CurrentUICulture.Name;
                shown = Application.OpenForms.OfType<MainForm>().Any(form => form.Visible);
                Application.Exit();
            };
            Application.Idle += idle;
            typeof(StartupApp.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new[] { "de-DE" } });
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // The captured values are read only after the join, once the thread has written them, and
        // the minute bounds a hang.
        Assert.True(thread.Join(TimeSpan.FromMinutes(1)));
        Assert.Equal("de-DE", culture);
        Assert.True(shown);
    }
}
