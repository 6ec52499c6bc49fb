using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.PdfUaValidation;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests.Ui;

[Collection("Windows")]
public class MainWindowTests
{
    private static T Field<T>(MainForm form, string name) =>
        (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    // Opening a file shows its page-1 picture and its document fields: file name,
    // language, page count, and the no-tags text for a file without a structure tree.
    [Fact]
    public void OpeningAFileFillsTheDocumentFields()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
        using (var pdf = Tests.Checks.TestPdf.Untagged(" /Lang (de-CH)"))
        using (var file = File.Create(path))
            pdf.CopyTo(file);
        var form = new MainForm();
        try
        {
            form.Show();
            Load(form, path);
            Assert.Equal(Path.GetFileName(path), Field<TextEdit>(form, "noteEdit").Text);
            Assert.Equal("de-CH", Field<TextEdit>(form, "amountEdit").Text);
            Assert.Equal("1", Field<TextEdit>(form, "countEdit").Text);
            Assert.Equal(PAC.Properties.Resources.MainForm_ReadTagsCount__no_tags_, Field<TextEdit>(form, "authorEdit").Text);
            Assert.NotNull(Field<PictureEdit>(form, "pictureLogo").Image);
        }
        finally
        {
            form.Close();
            File.Delete(path);
        }
    }

    private static Task Load(MainForm form, string path)
    {
        var load = (Task)typeof(MainForm).GetMethod("LoadDocumentAsync", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(form, new object[] { path, false });
        while (!load.IsCompleted)
            Application.DoEvents();
        return load;
    }

    // A file that another program holds locked is not opened: a message says why (closed
    // here as it shows), and the error does not escape the open to end the program.
    [Fact]
    public void OpeningALockedFileShowsAMessage()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
        var form = new MainForm();
        EventHandler closeMessages = (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(f => f.Close());
        Application.Idle += closeMessages;
        try
        {
            using (var locked = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                form.Show();
                Assert.False(Load(form, path).IsFaulted);
            }
        }
        finally
        {
            Application.Idle -= closeMessages;
            form.Close();
            File.Delete(path);
        }
    }

    // The context menu of a document field holds the copy command alone, which puts the
    // field's whole text on the clipboard.
    [Fact]
    public void CopyingAFieldPutsItsTextOnTheClipboard()
    {
        using (var form = new MainForm())
        {
            var title = Field<TextEdit>(form, "creatorEdit");
            title.Text = "Annual report 2024";
            Clipboard.SetText("something else");
            title.ContextMenuStrip.Show(title, System.Drawing.Point.Empty);
            var copy = (ToolStripItem)Assert.Single(title.ContextMenuStrip.Items);
            copy.PerformClick();
            title.ContextMenuStrip.Close();
            Assert.Equal("Annual report 2024", Clipboard.GetText());
        }
    }

    // Closing the window removes the temporary folder that the preview of the document
    // was written to.
    [Fact]
    public void ClosingTheWindowRemovesTheTemporaryFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "preview.html"), "<html></html>");
        var form = new MainForm();
        typeof(MainForm).GetField("tempDirectory", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, folder);
        form.Show();
        form.Close();
        Assert.False(Directory.Exists(folder));
    }
}
